namespace Service.Models.AppDbContext;

/// <summary>
/// Баннер изменение
/// </summary>
public partial class WebStationBannerModify_Result
{
    /// <summary>
    /// ИД нового элемента
    /// </summary>
    public int? NewId { get; set; }
}
