/*
 * Holds one return event row from a smart shelf, pairing the event time and user code with the
 * book, the reader's name and the rating data.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class WebSmartShelfReturnsGet_Result
{
    /// <summary>
    /// DateEvent is nullable, so sorting or formatting it must allow for null.
    /// </summary>
    public DateTime? DateEvent { get; set; }

    public string? UserCode { get; set; }

    public string? BookName { get; set; }

    public string? BookCode { get; set; }

    public string? ReaderName { get; set; }

    public decimal? BookRate { get; set; }

    public long? BookRateCount { get; set; }

    public long? RowsCount { get; set; }
}
