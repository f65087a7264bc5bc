using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Отчет о работе RFID ячеек подробный
/// </summary>
public partial class WebReportSafeKeepersGet_Result
{
    /// <summary>
    /// Кол-во взяли в день
    /// </summary>
    public int? PutThingsPerDay { get; set; }

    /// <summary>
    /// Кол-во взяли за период
    /// </summary>
    public long? PutThingsByPeriod { get; set; }

    /// <summary>
    /// Среднедневной максимум кол-ва взяли
    /// </summary>
    public int? MaxAVGPutThingsPerDay { get; set; }

    /// <summary>
    /// Среднедневной минимум кол-ва взяли
    /// </summary>
    public int? MinAVGPutThingsPerDay { get; set; }

    /// <summary>
    /// киоск RFID ячеек с наибольшей активностью
    /// </summary>
    public string? MostActiveStation { get; set; }

    /// <summary>
    /// киоск RFID ячеек с наименьшей активностью
    /// </summary>
    public string? LeastActiveStation { get; set; }

    /// <summary>
    /// Название последнего киоска RFID ячеек
    /// </summary>
    public string? LastStation { get; set; }

    /// <summary>
    /// ИД последнего киоска RFID ячеек
    /// </summary>
    public Guid? LastStationID { get; set; }

    /// <summary>
    /// ИД библиотеки последнего киоска RFID ячеек
    /// </summary>
    public Guid? LastStationLibraryID { get; set; }

    /// <summary>
    /// Дата последнего взяли
    /// </summary>
    public DateTime? LastPutThingsDate { get; set; }
}
