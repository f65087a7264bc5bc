using System;

namespace Service.Models.AppDbContext;

public partial class WebReportStationsAdvancedGet_Result
{
    /// <summary>
    /// ИД поста
    /// </summary>
    public Guid? ID { get; set; }

    /// <summary>
    /// Наименование поста
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Кол-во выдач за текущие сутки
    /// </summary>
    public long? CheckoutsToday { get; set; }

    /// <summary>
    /// Кол-во возвратов за текущие сутки
    /// </summary>
    public long? CheckinsToday { get; set; }

    /// <summary>
    /// Кол-во выдач за текущую неделю
    /// </summary>
    public long? CheckoutsByLastWeek { get; set; }

    /// <summary>
    /// Кол-во возвратов за текущую неделю
    /// </summary>
    public long? CheckinsByLastWeek { get; set; }

    /// <summary>
    /// Кол-во выдач за текущий месяц
    /// </summary>
    public long? CheckoutsByCurrentMonth { get; set; }

    /// <summary>
    /// Кол-во возвратов за текущий месяц
    /// </summary>
    public long? CheckinsByCurrentMonth { get; set; }

    /// <summary>
    /// Кол-во выдач за текущий год
    /// </summary>
    public long? CheckoutsByCurrentYear { get; set; }

    /// <summary>
    /// Кол-во возвратов за текущий год
    /// </summary>
    public long? CheckinsByCurrentYear { get; set; }

    /// <summary>
    /// Кол-во выдач за всё время
    /// </summary>
    public long? CheckoutsOverall { get; set; }

    /// <summary>
    /// Кол-во возвратов за всё время
    /// </summary>
    public long? CheckinsOverall { get; set; }

    /// <summary>
    /// Дата последней операции
    /// </summary>
    public DateTime? LastOperationDate { get; set; }

    /// <summary>
    /// Вид последней операции
    /// </summary>
    public int? LastOperationEventID { get; set; }

    /// <summary>
    /// Название последней книги
    /// </summary>
    public string? LastBook { get; set; }

    /// <summary>
    /// Флаг состояния активности
    /// </summary>
    public bool? IsAlive { get; set; }
}
