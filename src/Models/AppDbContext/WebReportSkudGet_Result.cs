using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Отчет о работе СКУД подробный
/// </summary>
public partial class WebReportSkudGet_Result
{
    /// <summary>
    /// Кол-во проходов в день
    /// </summary>
    public int? PassesPerDay { get; set; }

    /// <summary>
    /// Кол-во проходов за период
    /// </summary>
    public long? PassesByPeriod { get; set; }

    /// <summary>
    /// Среднедневной максимум
    /// </summary>
    public int? MaxAVGPassesPerDay { get; set; }

    /// <summary>
    /// Среднедневной минимум
    /// </summary>
    public int? MinAVGPassesPerDay { get; set; }

    /// <summary>
    /// Кол-во уникальных распознаваний считывателей за период
    /// </summary>
    public long? ReadersByPeriod { get; set; }

    /// <summary>
    /// Название входа с наибольшей активностью
    /// </summary>
    public string? MostActiveEntrance { get; set; }

    /// <summary>
    /// Название входа с наименьшей активностью
    /// </summary>
    public string? LeastActiveEntrance { get; set; }

    /// <summary>
    /// Название последнего входа
    /// </summary>
    public string? LastEntrance { get; set; }

    /// <summary>
    /// ИД последнего входа
    /// </summary>
    public int? LastEntranceID { get; set; }

    /// <summary>
    /// ИД библиотеки последнего входа
    /// </summary>
    public Guid? LastEntranceLibraryID { get; set; }

    /// <summary>
    /// Дата последнего прохода
    /// </summary>
    public DateTime? LastPassDate { get; set; }
}
