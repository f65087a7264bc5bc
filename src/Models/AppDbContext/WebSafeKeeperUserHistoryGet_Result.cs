/*
 * Holds one history event row for a reader at a safe keeper, with the event type, cell, library
 * and a RowsCount value carried on the same row.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class WebSafeKeeperUserHistoryGet_Result
{
    public int? Id { get; set; }

    public DateTime? DateCreated { get; set; }

    public int? CellNumber { get; set; }

    public Guid? SafeKeeperId { get; set; }

    public string? SafeKeeperName { get; set; }

    public int? EventTypeId { get; set; }

    public string? EventTypeName { get; set; }

    public string? ReaderRFID { get; set; }

    public string? ReaderFIO { get; set; }

    public Guid? LibraryID { get; set; }

    public string? LibraryName { get; set; }

    /// <summary>
    /// RowsCount is long?, unlike the int? identifiers, so putting it into an int needs an explicit
    /// cast that can overflow.
    /// </summary>
    public long? RowsCount { get; set; }
}
