/*
 * Places one book in a vending station cell. CellNumber and VisualCellNo are kept as separate
 * values, alongside MasterID and DateIn.
 */
namespace Service.Models.AppDbContext;

public partial class ItVendingBooksGet_Result
{
    public int? ID { get; set; }

    public Guid? VendingStationID { get; set; }

    public int? CellNumber { get; set; }

    public string? BookCode { get; set; }

    public string? BookName { get; set; }

    public int? MasterID { get; set; }

    public DateTime? DateIn { get; set; }

    public int? VisualCellNo { get; set; }
}
