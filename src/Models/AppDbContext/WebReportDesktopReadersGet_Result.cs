using System;

namespace Service.Models.AppDbContext;

public partial class WebReportDesktopReadersGet_Result
{
    /// <summary>
    /// Кол-во действий в день
    /// </summary>
    public int? OperationsPerDay { get; set; }

    /// <summary>
    /// Кол-во действий за период
    /// </summary>
    public long? OperationsByPeriod { get; set; }

    /// <summary>
    /// Среднедневной максимум
    /// </summary>
    public int? MaxAVGOperationsPerDay { get; set; }

    /// <summary>
    /// Среднедневной минимум
    /// </summary>
    public int? MinAVGOperationsPerDay { get; set; }

    /// <summary>
    /// Машина с наибольшей активностью
    /// </summary>
    public string? MostActiveDevice { get; set; }

    /// <summary>
    /// Машина с наименьшей активностью
    /// </summary>
    public string? LeastActiveDevice { get; set; }

    /// <summary>
    /// Название последней машины
    /// </summary>
    public string? LastDevice { get; set; }

    /// <summary>
    /// ИД последней машины (WorkStation.ID)
    /// </summary>
    public Guid? LastDeviceID { get; set; }

    /// <summary>
    /// ИД библиотеки последней машины
    /// </summary>
    public Guid? LastDeviceLibraryID { get; set; }

    /// <summary>
    /// Дата последнего события
    /// </summary>
    public DateTime? LastOperationDate { get; set; }
}
