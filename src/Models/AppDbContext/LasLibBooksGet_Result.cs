/*
 * Describes a library book with its authors, IsSpecial flag, description and usage statistics.
 * #nullable disable permits the strings to be null.
 */
#nullable disable
namespace Service.Models.AppDbContext;

public partial class LasLibBooksGet_Result
{
    public int? BookID { get; set; }

    public string BookName { get; set; }

    public string BookCode { get; set; }

    public string AuthorsName { get; set; }

    public bool? IsSpecial { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// BookRate is decimal?, while the rate, check-out, check-in and prolong counts are long?,
    /// which is wider than int.
    /// </summary>
    public decimal? BookRate { get; set; }

    public long? BookRateCount { get; set; }

    public long? BookCheckOutCount { get; set; }

    public long? BookCheckInCount { get; set; }

    public long? BookProlongCount { get; set; }

    public Guid? LibraryID { get; set; }
}
