/*
 * Holds one book search hit with its authors, cell, shelf and bookcase names, Placefullname and
 * state.
 */
namespace Service.Models.AppDbContext;

public partial class LasBkBookSearch_Result
{
    public Guid? Bookid { get; set; }

    public string Bookcode { get; set; }

    public string Bookname { get; set; }

    public string Authorsname { get; set; }

    /// <summary>
    /// BookcellId is the Guid key of the cell, while Bookcellnumber is a separate int.
    /// </summary>
    public Guid? BookcellId { get; set; }

    public int? Bookcellnumber{ get; set; }

    public string Bookshelfname { get; set; }

    public string Bookcasename { get; set; }

    public string Placefullname { get; set; }

    public int? Stateid { get; set; }

    public string Statename { get; set; }
}
