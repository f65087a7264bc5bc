using System;

namespace Service.Models.AppDbContext;

public partial class WebReportSafeKeepersAdvancedGet_Result
{
    /// <summary>
    /// ИД мастер-ключа
    /// </summary>
    public Guid? ID { get; set; }

    /// <summary>
    /// Название мастер-ключа
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Кол-во складирований за текущие сутки
    /// </summary>
    public long? KeepingsToday { get; set; }

    /// <summary>
    /// Кол-во заказов за текущие сутки
    /// </summary>
    public long? OrdersToday { get; set; }

    /// <summary>
    /// Кол-во выдач за текущие сутки
    /// </summary>
    public long? VendingsToday { get; set; }

    /// <summary>
    /// Кол-во складирований за текущую неделю
    /// </summary>
    public long? KeepingsByLastWeek { get; set; }

    /// <summary>
    /// Кол-во заказов за текущую неделю
    /// </summary>
    public long? OrdersByLastWeek { get; set; }

    /// <summary>
    /// Кол-во выдач за текущую неделю
    /// </summary>
    public long? VendingsByLastWeek { get; set; }

    /// <summary>
    /// Кол-во складирований за текущий месяц
    /// </summary>
    public long? KeepingsByCurrentMonth { get; set; }

    /// <summary>
    /// Кол-во заказов за текущий месяц
    /// </summary>
    public long? OrdersByCurrentMonth { get; set; }

    /// <summary>
    /// Кол-во выдач за текущий месяц
    /// </summary>
    public long? VendingsByCurrentMonth { get; set; }

    /// <summary>
    /// Кол-во складирований за текущий год
    /// </summary>
    public long? KeepingsByCurrentYear { get; set; }

    /// <summary>
    /// Кол-во заказов за текущий год
    /// </summary>
    public long? OrdersByCurrentYear { get; set; }

    /// <summary>
    /// Кол-во выдач за текущий год
    /// </summary>
    public long? VendingsByCurrentYear { get; set; }

    /// <summary>
    /// Кол-во складирований за всё время
    /// </summary>
    public long? KeepingsOverall { get; set; }

    /// <summary>
    /// Кол-во заказов за всё время
    /// </summary>
    public long? OrdersOverall { get; set; }

    /// <summary>
    /// Кол-во выдач за всё время
    /// </summary>
    public long? VendingsOverall { get; set; }

    /// <summary>
    /// Дата последней операции
    /// </summary>
    public DateTime? LastOperationDate { get; set; }

    /// <summary>
    /// Вид последней операции
    /// </summary>
    public int? LastOperationEventID { get; set; }

    /// <summary>
    /// Флаг живости контроллера мастер-ключа
    /// </summary>
    public bool? IsAlive { get; set; }
}
