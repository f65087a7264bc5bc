using System;

namespace Service.Models.AppDbContext;

public partial class WebReportSkudAdvancedGet_Result
{
    /// <summary>
    /// ИД контроллера доступа
    /// </summary>
    public int? ID { get; set; }

    /// <summary>
    /// Наименование контроллера доступа
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Кол-во проходов за текущие сутки
    /// </summary>
    public long? PassesToday { get; set; }

    /// <summary>
    /// Кол-во уникальных проходов за текущие сутки
    /// </summary>
    public long? UniquePassesToday { get; set; }

    /// <summary>
    /// Кол-во проходов за текущую неделю
    /// </summary>
    public long? PassesByLastWeek { get; set; }

    /// <summary>
    /// Кол-во уникальных проходов за текущую неделю
    /// </summary>
    public long? UniquePassesByLastWeek { get; set; }

    /// <summary>
    /// Кол-во проходов за текущий месяц
    /// </summary>
    public long? PassesByCurrentMonth { get; set; }

    /// <summary>
    /// Кол-во уникальных проходов за текущий месяц
    /// </summary>
    public long? UniquePassesByCurrentMonth { get; set; }

    /// <summary>
    /// Кол-во проходов за текущий год
    /// </summary>
    public long? PassesByCurrentYear { get; set; }

    /// <summary>
    /// Кол-во уникальных проходов за текущий год
    /// </summary>
    public long? UniquePassesByCurrentYear { get; set; }

    /// <summary>
    /// Кол-во проходов за всё время
    /// </summary>
    public long? PassesOverall { get; set; }

    /// <summary>
    /// Кол-во уникальных проходов за всё время
    /// </summary>
    public long? UniquePassesOverall { get; set; }

    /// <summary>
    /// Дата последнего прохода
    /// </summary>
    public DateTime? LastOperationDate { get; set; }

    /// <summary>
    /// Вид последней операции
    /// </summary>
    public int? LastOperationEventID { get; set; }
}
