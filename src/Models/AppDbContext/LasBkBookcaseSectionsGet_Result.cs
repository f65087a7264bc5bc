/*
 * Summarises one bookcase section with counts of its bookcases, the books in the section and the
 * books returned.
 */
namespace Service.Models.AppDbContext;

public partial class LasBkBookcaseSectionsGet_Result
{
    public int? Id { get; set; }

    public string Name { get; set; }

    public int? Bookcasescount { get; set; }

    public int? Booksinsectioncount { get; set; }

    public int? Booksreturnedcount { get; set; }
}
