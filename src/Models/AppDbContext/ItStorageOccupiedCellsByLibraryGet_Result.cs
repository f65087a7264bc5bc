/*
 * Describes an occupied cell by reader RFID and cell number, together with the safe keeper's ID,
 * name and type ID; every value is nullable.
 */
namespace Service.Models.AppDbContext;

public partial class ItStorageOccupiedCellsByLibraryGet_Result
{
    public int? ID { get; set; }

    public string? ReaderRFID { get; set; }

    public int? CellNo { get; set; }

    public Guid? SafeKeeperId { get; set; }

    public string? SafeKeeperName { get; set; }

    public int? SafeKeeperTypeID { get; set; }
}
