namespace Service.Controllers.Interactive_Terminal.Models;

/// <summary>
/// Статус заказа в камере хранения и бронирования
/// </summary>
public class ItOrderDTO
{
    /// <summary>
    /// Omitted JSON fields leave OrderID and StateID null, and null is forwarded as is.
    /// </summary>
    public string SN { get; set; }
    public int? OrderID { get; set; }
    public int? StateID { get; set; }
}
