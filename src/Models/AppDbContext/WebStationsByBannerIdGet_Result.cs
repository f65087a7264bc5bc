using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Разрешенные для баннера посты
/// </summary>
public partial class WebStationsByBannerIdGet_Result
{
    /// <summary>
    /// ID
    /// </summary>
    public Guid? ID { get; set; }

    /// <summary>
    /// Название
    /// </summary>
    public string? StationName { get; set; }

    /// <summary>
    /// Включенность критерия
    /// </summary>
    public bool? IsChecked { get; set; }
}
