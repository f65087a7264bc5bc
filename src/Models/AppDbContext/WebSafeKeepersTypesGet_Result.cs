namespace Service.Models.AppDbContext;

/// <summary>
/// Типы RFID ячейки
/// </summary>
public partial class WebSafeKeepersTypesGet_Result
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
