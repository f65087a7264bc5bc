/*
 * Mirrors MonitorDeviceDatum with implicit conversions in both directions. Each direction creates
 * a new object and copies all three identifiers, both dates, the device id, the hour and the three
 * counters. A null source gives null.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonitorDeviceDatumAutoDTO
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
    public static implicit operator MonitorDeviceDatumAutoDTO(MonitorDeviceDatum entity)
    {
        if (entity == null)
        {
            return null;
        }

        // IdKey, Id and InternalGuid are all value types, so they are copied. Changing the
        // identifiers on the new object afterwards leaves the source untouched.
        return new MonitorDeviceDatumAutoDTO
        {
            IdKey = entity.IdKey,
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            DateCreated = entity.DateCreated,
            DeviceId = entity.DeviceId,
            DateValue = entity.DateValue,
            HourValue = entity.HourValue,
            SoftOnlineCount = entity.SoftOnlineCount,
            DeviceOkCount = entity.DeviceOkCount,
            DeviceErrorCount = entity.DeviceErrorCount,
        };
    }


    /// <summary>
    /// MonitorDeviceDatum declares no navigation properties, so, unlike the Mon entity conversions,
    /// this direction leaves no related object null.
    /// </summary>
    public static implicit operator MonitorDeviceDatum(MonitorDeviceDatumAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonitorDeviceDatum
        {
            IdKey = entity.IdKey,
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            DateCreated = entity.DateCreated,
            DeviceId = entity.DeviceId,
            DateValue = entity.DateValue,
            HourValue = entity.HourValue,
            SoftOnlineCount = entity.SoftOnlineCount,
            DeviceOkCount = entity.DeviceOkCount,
            DeviceErrorCount = entity.DeviceErrorCount,
        };
    }
}
