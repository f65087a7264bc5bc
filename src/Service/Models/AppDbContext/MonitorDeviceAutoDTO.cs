/*
 * Mirrors MonitorDevice field for field and converts implicitly in both directions, so either type
 * can be assigned to the other without a cast. Each conversion creates a new object with the same
 * key, dates, name, nullable TypeId and LastId, and library id. A null source returns null instead
 * of throwing.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonitorDeviceAutoDTO
{
    public Guid DeviceId { get; set; }

    public DateTime DateCreated { get; set; }

    public string? Name { get; set; }

    public int? TypeId { get; set; }

    public int? LastId { get; set; }

    public Guid LibraryId { get; set; }
    public static implicit operator MonitorDeviceAutoDTO(MonitorDevice entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonitorDeviceAutoDTO
        {
            DeviceId = entity.DeviceId,
            DateCreated = entity.DateCreated,
            Name = entity.Name,
            TypeId = entity.TypeId,
            LastId = entity.LastId,
            LibraryId = entity.LibraryId,
        };
    }


    public static implicit operator MonitorDevice(MonitorDeviceAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonitorDevice
        {
            DeviceId = entity.DeviceId,
            DateCreated = entity.DateCreated,
            Name = entity.Name,
            TypeId = entity.TypeId,
            LastId = entity.LastId,
            LibraryId = entity.LibraryId,
        };
    }
}
