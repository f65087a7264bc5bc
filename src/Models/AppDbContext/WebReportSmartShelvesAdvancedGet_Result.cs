using System;

namespace Service.Models.AppDbContext;

public partial class WebReportSmartShelvesAdvancedGet_Result
{
    /// <summary>
    /// ИД киоска
    /// </summary>
    public Guid? ID { get; set; }

    /// <summary>
    /// Наименование киоска
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Кол-во выдач
    /// </summary>
    public long? BooktakesToday { get; set; }

    /// <summary>
    /// Кол-во возвратов
    /// </summary>
    public long? CheckinsToday { get; set; }

    /// <summary>
    /// Кол-во выдач за текущую неделю
    /// </summary>
    public long? BooktakesByLastWeek { get; set; }

    /// <summary>
    /// Кол-во возвратов за текущую неделю
    /// </summary>
    public long? CheckinsByLastWeek { get; set; }

    /// <summary>
    /// Кол-во выдач за текущий месяц
    /// </summary>
    public long? BooktakesByCurrentMonth { get; set; }

    /// <summary>
    /// Кол-во возвратов за текущий месяц
    /// </summary>
    public long? CheckinsByCurrentMonth { get; set; }

    /// <summary>
    /// Кол-во выдач за текущий год
    /// </summary>
    public long? BooktakesByCurrentYear { get; set; }

    /// <summary>
    /// Кол-во возвратов за текущий год
    /// </summary>
    public long? CheckinsByCurrentYear { get; set; }

    /// <summary>
    /// Кол-во выдач за всё время
    /// </summary>
    public long? BooktakesOverall { get; set; }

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
