/*
 * Holds a device's network endpoint, credentials, creation and last-online times and a last
 * processed integer identifier, all nullable so a record may lack any of them.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class FdDevicesGet_Result
{
    public int? ID { get; set; }

    public string? HardwareID { get; set; }

    public string? IP { get; set; }

    public int? Port { get; set; }

    public string? Login { get; set; }

    public string? Password { get; set; }

    public DateTime? DateCreated { get; set; }

    public DateTime? DateLastOnline { get; set; }

    public int? LastProcessedId { get; set; }
}
