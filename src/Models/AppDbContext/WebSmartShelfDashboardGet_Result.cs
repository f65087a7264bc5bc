namespace Service.Models.AppDbContext;

public partial class WebSmartShelfDashboardGet_Result
{
    /// <summary>
    /// Кол-во взяли сегодня
    /// </summary>
    public long? TakesCountToday { get; set; }

    /// <summary>
    /// Кол-во взяли за всё время
    /// </summary>
    public long? TakesCountOverall { get; set; }

    /// <summary>
    /// Кол-во положили сегодня
    /// </summary>
    public long? PutCountToday { get; set; }

    /// <summary>
    /// Кол-во положили за всё время
    /// </summary>
    public long? PutCountOverall { get; set; }

    /// <summary>
    /// Кол-во вернули сегодня
    /// </summary>
    public long? ReturnsCountToday { get; set; }

    /// <summary>
    /// Кол-во вернули за всё время
    /// </summary>
    public long? ReturnsCountOverall { get; set; }
}
