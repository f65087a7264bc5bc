namespace Service.Models.AppDbContext;

/// <summary>
/// Типы постов
/// </summary>
public partial class WebStationsTypesGet_Result
{
    /// <summary>
    /// ID
    /// </summary>
    public int? ID { get; set; }

    /// <summary>
    /// Название
    /// </summary>
    public string? Name { get; set; }
}
