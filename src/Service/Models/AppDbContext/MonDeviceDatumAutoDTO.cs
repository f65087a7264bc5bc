/*
 * Flat form of MonDeviceDatum that drops the Device link and converts implicitly in both
 * directions. Each conversion builds a new object and copies the date, the hour, the device key,
 * the three counters and the IP address. Passing null returns null, so callers still need to check
 * the result.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonDeviceDatumAutoDTO
{
    public int Id { get; set; }

    public DateTime DateValue { get; set; }

    public int HourValue { get; set; }

    public Guid DeviceId { get; set; }

    public int SoftOnlineCount { get; set; }

    public int DeviceOkCount { get; set; }

    public int DeviceErrorCount { get; set; }

    public string? IpAddress { get; set; }
    public static implicit operator MonDeviceDatumAutoDTO(MonDeviceDatum entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonDeviceDatumAutoDTO
        {
            Id = entity.Id,
            DateValue = entity.DateValue,
            HourValue = entity.HourValue,
            DeviceId = entity.DeviceId,
            SoftOnlineCount = entity.SoftOnlineCount,
            DeviceOkCount = entity.DeviceOkCount,
            DeviceErrorCount = entity.DeviceErrorCount,
            IpAddress = entity.IpAddress,
        };
    }


    /// <summary>
    /// Device on the new entity is left null by its null! initializer, so after conversion only
    /// DeviceId ties the row to its device.
    /// </summary>
    public static implicit operator MonDeviceDatum(MonDeviceDatumAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonDeviceDatum
        {
            Id = entity.Id,
            DateValue = entity.DateValue,
            HourValue = entity.HourValue,
            DeviceId = entity.DeviceId,
            SoftOnlineCount = entity.SoftOnlineCount,
            DeviceOkCount = entity.DeviceOkCount,
            DeviceErrorCount = entity.DeviceErrorCount,
            IpAddress = entity.IpAddress,
        };
    }
}
