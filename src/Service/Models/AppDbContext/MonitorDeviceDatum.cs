/*
 * Counter row shaped like MonDeviceDatum, but it carries three identifiers (a Guid IdKey, an int
 * Id and a Guid InternalGuid) plus a DateCreated, and it has no navigation link to its device.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonitorDeviceDatum
{
    public Guid IdKey { get; set; }

    public int Id { get; set; }

    public Guid InternalGuid { get; set; }

    public DateTime DateCreated { get; set; }

    public Guid DeviceId { get; set; }

    public DateTime DateValue { get; set; }

    public int HourValue { get; set; }

    public int SoftOnlineCount { get; set; }

    public int DeviceOkCount { get; set; }

    public int DeviceErrorCount { get; set; }
}
