using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Отчет о работе постов подробный
/// </summary>
public partial class WebReportStationsGet_Result
{
    /// <summary>
    /// Кол-во возвратов в день
    /// </summary>
    public int? CheckinsPerDay { get; set; }

    /// <summary>
    /// Кол-во выдач за период
    /// </summary>
    public long? CheckoutsByPeriod { get; set; }

    /// <summary>
    /// Кол-во возвратов за период
    /// </summary>
    public long? CheckinsByPeriod { get; set; }

    /// <summary>
    /// Среднедневной максимум
    /// </summary>
    public int? MaxAVGCheckinsPerDay { get; set; }

    /// <summary>
    /// Среднедневной минимум
    /// </summary>
    public int? MinAVGCheckinsPerDay { get; set; }

    /// <summary>
    /// Кол-во уникальных распознаваний считывателей за период
    /// </summary>
    public long? ReadersByPeriod { get; set; }

    /// <summary>
    /// Пост с наибольшей активностью
    /// </summary>
    public string? MostActiveStation { get; set; }

    /// <summary>
    /// Пост с наименьшей активностью
    /// </summary>
    public string? LeastActiveStation { get; set; }

    /// <summary>
    /// Название последнего поста
    /// </summary>
    public string? LastStation { get; set; }

    /// <summary>
    /// ИД последнего поста
    /// </summary>
    public Guid? LastStationID { get; set; }

    /// <summary>
    /// ИД библиотеки последнего поста
    /// </summary>
    public Guid? LastStationLibraryID { get; set; }

    /// <summary>
    /// Дата последнего возврата
    /// </summary>
    public DateTime? LastCheckinDate { get; set; }
}
