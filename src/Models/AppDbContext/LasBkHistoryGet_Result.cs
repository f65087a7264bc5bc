/*
 * Records one history entry for a book: its creation date, its cell, shelf and bookcase placement,
 * its states and its executor.
 */
namespace Service.Models.AppDbContext;

public partial class LasBkHistoryGet_Result
{
    public Guid? Id { get; set; }

    public Guid? Bookid { get; set; }

    public string Bookcode { get; set; }

    public string Bookname { get; set; }

    public DateTime? Datecreated { get; set; }

    public Guid? BookcellId { get; set; }

    public int? Bookcellnumber { get; set; }

    public string Bookshelfname { get; set; }

    public string Bookcasename { get; set; }

    public string Placefullname { get; set; }

    public int? Stateid { get; set; }

    public string Statename { get; set; }

    /// <summary>
    /// Invstateid and Stateid are separate ID-and-name pairs, and either pair may be null.
    /// </summary>
    public int? Invstateid { get; set; }

    public string Invstatename { get; set; }

    public int? Executorid { get; set; }

    public string Executorname { get; set; }
}
