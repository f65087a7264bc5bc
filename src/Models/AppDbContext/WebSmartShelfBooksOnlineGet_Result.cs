/*
 * Holds one book row from a smart shelf, with its take count, rating and a RowsCount value.
 */
namespace Service.Models.AppDbContext;

public partial class WebSmartShelfBooksOnlineGet_Result
{
    public int? ID { get; set; }

    public int? BookID { get; set; }

    public string? BookName { get; set; }

    public string? BookCode { get; set; }

    public int? CountTakes { get; set; }

    /// <summary>
    /// BookRate is decimal? and BookRateCount is long?, and either may be null without the other.
    /// </summary>
    public decimal? BookRate { get; set; }

    public long? BookRateCount { get; set; }

    public long? RowsCount { get; set; }
}
