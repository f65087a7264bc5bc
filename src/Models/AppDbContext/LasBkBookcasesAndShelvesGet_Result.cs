/*
 * Flattens section, bookcase and shelf values into one object, with book counts and returned-book
 * counts at both bookcase and shelf level, plus Coordinates and a library ID.
 */
namespace Service.Models.AppDbContext;


public partial class LasBkBookcasesAndShelvesGet_Result
{
    public int? Bookcasesectionid { get; set; }

    public string Bookcasesectionname { get; set; }

    public int? Bookcaseid { get; set; }

    public string Bookcasename { get; set; }

    public int? Booksoncasecount { get; set; }

    public int? Booksoncasereturnedcount { get; set; }

    public int? Bookshelvescount { get; set; }

    public int? Bookshelfid { get; set; }

    public string Bookshelfname { get; set; }

    public int? Booksonshelfcount { get; set; }

    public int? Booksonshelfreturnedcount { get; set; }

    /// <summary>
    /// Coordinates is free text, and no format is enforced here.
    /// </summary>
    public string Coordinates { get; set; }

    public Guid? Libraryid { get; set; }
}
