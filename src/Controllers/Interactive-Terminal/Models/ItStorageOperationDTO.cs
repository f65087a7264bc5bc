/*
 * Plain data holder with no logic for one storage-cell operation, where RecID, CellNo, DateOpen
 * and DateClose are nullable and may be absent.
 */
namespace Service.Controllers.Interactive_Terminal.Models;

/// <summary>
/// Операция камеры хранения вещей
/// </summary>
public class ItStorageOperationDTO
{
    public string SN { get; set; }
    public int? RecID { get; set; }
    public int? CellNo { get; set; }
    public string ReaderRFID { get; set; }
    public string ReaderFIO { get; set; }
    public DateTime? DateOpen { get; set; }
    public DateTime? DateClose { get; set; }
}
