/*
 * Describes an order by id, creation date and number, its cell number, reader RFID, integer state
 * id and the reader and modifier names.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItOrdersBySafeKeeperGet_Result
{
    public int? Id { get; set; }

    public DateTime? DateCreated { get; set; }

    public string? Number { get; set; }

    public int? CellNumber { get; set; }

    public string? ReaderRFID { get; set; }

    public int? StateId { get; set; }

    public string? ReaderFIO { get; set; }

    public string? ModifierFIO { get; set; }
}
