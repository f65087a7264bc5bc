namespace Service.Models.AppDbContext;

/// <summary>
/// Список состояний заказов RFID ячеек
/// </summary>
public partial class WebSafeKeepersOrdersStatesGet_Result
{
    /// <summary>
    /// Id состояния заказа
    /// </summary>
    public int? ID { get; set; }

    /// <summary>
    /// Название состояния
    /// </summary>
    public string? Name { get; set; }
}
