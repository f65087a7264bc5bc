/*
 * Lists a book on a cell with its state, cell, shelf, bookcase and Fullplacename. It has no
 * section fields, unlike LasBkBookInfoByEpcGet_Result.
 */
namespace Service.Models.AppDbContext;

public partial class LasBkBooksOnCellGet_Result
{
    public Guid? Bookid { get; set; }

    public string Bookname { get; set; }

    public string Bookcode { get; set; }

    public int? Stateid { get; set; }

    public string Statename { get; set; }

    public Guid? Bookcellid { get; set; }

    public int? Bookcellnumber{ get; set; }

    public int? Bookshelfid { get; set; }

    public string Bookshelfname { get; set; }

    public int? Bookcaseid { get; set; }

    public string Bookcasename { get; set; }

    public string Fullplacename { get; set; }
}
