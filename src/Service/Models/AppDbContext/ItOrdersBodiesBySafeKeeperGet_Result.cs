/*
 * Describes one order body line: its id and creation date, book RFID and info, verification flag
 * and date, and the parent order's id and number with the reader's name and RFID.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItOrdersBodiesBySafeKeeperGet_Result
{
    public int? Id { get; set; }

    public DateTime? DateCreated { get; set; }

    public string? BookRFID { get; set; }

    public string? BookInfo { get; set; }

    public bool? IsVerified { get; set; }

    public DateTime? DateVerified { get; set; }

    public int? OrderId { get; set; }

    public string? OrderNumber { get; set; }

    public string? ReaderFIO { get; set; }

    public string? ReaderRFID { get; set; }
}
