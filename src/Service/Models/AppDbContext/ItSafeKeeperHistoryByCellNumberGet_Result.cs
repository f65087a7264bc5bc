/*
 * Records one history event: its id, creation date, unit Guid, integer event type, and the
 * reader's RFID and name.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItSafeKeeperHistoryByCellNumberGet_Result
{
    public int? ID { get; set; }

    public DateTime? DateCreated { get; set; }

    public Guid? SafeKeeperId { get; set; }

    public int? EventTypeId { get; set; }

    public string? ReaderRFID { get; set; }

    public string? ReaderFIO { get; set; }
}
