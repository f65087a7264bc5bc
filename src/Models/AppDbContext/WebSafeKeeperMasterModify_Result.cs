namespace Service.Models.AppDbContext;

/// <summary>
/// Оператор RFID ячеек изменение
/// </summary>
public partial class WebSafeKeeperMasterModify_Result
{
    /// <summary>
    /// ИД нового элемента
    /// </summary>
    public int? NewId { get; set; }
}
