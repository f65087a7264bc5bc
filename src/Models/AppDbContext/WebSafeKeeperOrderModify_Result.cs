namespace Service.Models.AppDbContext;

/// <summary>
/// Заказ в RFID ячейках изменение
/// </summary>
public partial class WebSafeKeeperOrderModify_Result
{
    /// <summary>
    /// ИД нового элемента
    /// </summary>
    public int? NewId { get; set; }
}
