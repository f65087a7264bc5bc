/*
 * Describes an occupied cell by reader RFID, ReaderFIO, DateOpen and cell number; each value is
 * nullable.
 */
namespace Service.Models.AppDbContext;

public partial class ItStorageOccupiedCellsGet_Result
{
    public int? ID { get; set; }

    public string? ReaderRFID { get; set; }

    public string? ReaderFIO { get; set; }

    public DateTime? DateOpen { get; set; }

    public int? CellNo { get; set; }
}
