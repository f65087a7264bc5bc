/*
 * Carries order fields as settable properties; every non-string member is nullable, so each one
 * can be absent.
 */
using System;

namespace Service.Controllers.Web.Safekeepers.Models;

public class OrderDTO
{
    public int? ID { get; set; }
    public string Number { get; set; }
    public int? CellNumber { get; set; }
    public string ReaderRFID { get; set; }
    public string ReaderFIO { get; set; }
    public int? StateID { get; set; }
    /// <summary>
    /// A Guid, matching the type of SafeKeeperDTO.ID rather than an int key.
    /// </summary>
    public Guid? SafeKeeperID { get; set; }
    public int? LoginID { get; set; }
}
