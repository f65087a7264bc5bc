/*
 * Lists one book with its authors, its full section, bookcase, shelf and cell location, and its
 * state. Fulllocationname gives the combined place as one string.
 */
namespace Service.Models.AppDbContext;

public partial class LasBkBooksGet_Result
{
    public Guid? Bookid { get; set; }

    public string Bookname { get; set; }

    public string Bookcode { get; set; }

    public string Authorsname { get; set; }

    public int? Bookcasesectionid { get; set; }

    public string Bookcasesectionname { get; set; }

    public int? Bookcaseid { get; set; }

    public string Bookcasename { get; set; }

    public int? Bookshelfid { get; set; }

    public string Bookshelfname { get; set; }

    /// <summary>
    /// Cellid is the cell's Guid key and Cellnumber a separate int, and either may be null on its
    /// own.
    /// </summary>
    public Guid? Cellid { get; set; }

    public int? Cellnumber { get; set; }

    public string Fulllocationname { get; set; }

    public int? Stateid { get; set; }

    public string Statename { get; set; }
}
