/*
 * Mirrors MonitorGate field for field and converts implicitly in both directions, building a new
 * object each time. A null source yields null.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonitorGateAutoDTO
{
    public Guid Id { get; set; }

    public string? Name { get; set; }

    public string? Ip { get; set; }

    public int? Port { get; set; }

    public int? TypeId { get; set; }

    public DateTime? LastUpdate { get; set; }

    public Guid LibraryId { get; set; }
    public static implicit operator MonitorGateAutoDTO(MonitorGate entity)
    {
        if (entity == null)
        {
            return null;
        }

        // Port, TypeId and LastUpdate are nullable on both sides, so null values pass through
        // unchanged instead of turning into 0 or the minimum date.
        return new MonitorGateAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            Ip = entity.Ip,
            Port = entity.Port,
            TypeId = entity.TypeId,
            LastUpdate = entity.LastUpdate,
            LibraryId = entity.LibraryId,
        };
    }


    public static implicit operator MonitorGate(MonitorGateAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        // MonitorGate declares no navigation links, so, unlike the MonGate conversion, no related
        // object is left null here.
        return new MonitorGate
        {
            Id = entity.Id,
            Name = entity.Name,
            Ip = entity.Ip,
            Port = entity.Port,
            TypeId = entity.TypeId,
            LastUpdate = entity.LastUpdate,
            LibraryId = entity.LibraryId,
        };
    }
}
