/*
 * Describes a bookcase with its section, shelf count, library ID and Coordinates text. Unlike
 * LasBkBookcasesAndShelvesGet_Result, it has no book counts.
 */
namespace Service.Models.AppDbContext;

public partial class LasBkBookcasesGet_Result
{
    public int? Bookcasesectionid { get; set; }

    public string Bookcasesectionname { get; set; }

    public int? Bookcaseid { get; set; }

    public string Bookcasename { get; set; }

    public int? Bookshelvescount { get; set; }

    public Guid? Libraryid { get; set; }

    public string Coordinates { get; set; }
}
