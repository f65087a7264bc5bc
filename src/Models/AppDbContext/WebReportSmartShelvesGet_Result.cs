using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Отчет о работе SmartShelf подробный
/// </summary>
public partial class WebReportSmartShelvesGet_Result
{
    /// <summary>
    /// Кол-во возвратов в день
    /// </summary>
    public int? ReturnsPerDay { get; set; }

    /// <summary>
    /// Кол-во возвратов за период
    /// </summary>
    public long? ReturnsByPeriod { get; set; }

    /// <summary>
    /// Среднедневной максимум
    /// </summary>
    public int? MaxAVGReturnsPerDay { get; set; }

    /// <summary>
    /// Среднедневной минимум
    /// </summary>
    public int? MinAVGReturnsPerDay { get; set; }

    /// <summary>
    /// Кол-во уникальных распознаваний считывателей за период
    /// </summary>
    public long? ReadersByPeriod { get; set; }

    /// <summary>
    /// киоск SmartShelf с наибольшей активностью
    /// </summary>
    public string? MostActiveStation { get; set; }

    /// <summary>
    /// киоск SmartShelf с наименьшей активностью
    /// </summary>
    public string? LeastActiveStation { get; set; }

    /// <summary>
    /// Название последнего киоска SmartShelf
    /// </summary>
    public string? LastStation { get; set; }

    /// <summary>
    /// ИД последнего киоска SmartShelf
    /// </summary>
    public Guid? LastStationID { get; set; }

    /// <summary>
    /// ИД библиотеки последнего киоска SmartShelf
    /// </summary>
    public Guid? LastStationLibraryID { get; set; }

    /// <summary>
    /// Дата последнего возврата
    /// </summary>
    public DateTime? LastReturnDate { get; set; }
}
