namespace Service.Models.AppDbContext;

/// <summary>
/// Данные мониторинга доступности
/// </summary>
public partial class WebStationAliveMonitoringGet_Result
{
    /// <summary>
    /// Значение часа
    /// </summary>
    public int? HourValue { get; set; }

    /// <summary>
    /// Процент доступности
    /// </summary>
    public int? AlivePercents { get; set; }
}
