/*
 * Describes a shelf cell by its Guid ID, number and parent shelf, with counts of books and of
 * returned books.
 */
namespace Service.Models.AppDbContext;

public partial class LasBkBookcellsOnShelfGet_Result
{
    public Guid? Id { get; set; }

    public int? Number { get; set; }

    public int? Bookshelfid { get; set; }

    public int? Booksoncellcount { get; set; }

    public int? Booksreturnedcount { get; set; }
}
