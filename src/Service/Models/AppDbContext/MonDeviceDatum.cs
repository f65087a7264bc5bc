/*
 * Stores one device's counters for a DateValue and HourValue pair, with an optional IP address,
 * and links to its MonDevice through DeviceId.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonDeviceDatum
{
    public int Id { get; set; }

    public DateTime DateValue { get; set; }

    public int HourValue { get; set; }

    public Guid DeviceId { get; set; }

    public int SoftOnlineCount { get; set; }

    public int DeviceOkCount { get; set; }

    public int DeviceErrorCount { get; set; }

    public string? IpAddress { get; set; }

    public virtual MonDevice Device { get; set; } = null!;
}
