/*
 * Holds seven nullable totals: new, found, not found, replaced, overall, QR codes and searches;
 * null is distinct from zero.
 */
namespace Service.Models.AppDbContext;

public partial class LasBkHistoryStatGet_Result
{
    public int? Booksnewcount { get; set; }

    public int? Booksfoundcount { get; set; }

    public int? Booksnotfoundcount { get; set; }

    public int? Booksreplacecount { get; set; }

    public int? Booksoverallcount { get; set; }

    public int? Qrcodescount { get; set; }

    public int? Bookssearchcount { get; set; }
}
