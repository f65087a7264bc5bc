/*
 * Plain data holder with no logic for one storage-unit event, with CellNumber and Cell kept as
 * separate nullable ints and a nullable EventDate.
 */
namespace Service.Controllers.Interactive_Terminal.Models;

/// <summary>
/// Событие истории камеры хранения и бронирования
/// </summary>
public class ItSafeKeeperHistoryDTO
{
    public string SN { get; set; }
    public int? CellNumber { get; set; }
    public int? Cell { get; set; }
    public int? EventTypeId { get; set; }
    public string ReaderRFID { get; set; }
    public string ReaderFIO { get; set; }
    public int? MasterRfidId { get; set; }
    public DateTime? EventDate { get; set; }
}
