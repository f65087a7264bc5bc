/*
 * Flat copy of the scalar values of MonGate, without any navigation link. Its implicit conversions
 * to and from MonGate each create a new object and map null to null, so either type can be
 * assigned to the other without a cast.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonGateAutoDTO
{
    public Guid Id { get; set; }

    public string? Name { get; set; }

    public string? Ip { get; set; }

    public int? Port { get; set; }

    public int TypeId { get; set; }

    public int CfgTypeId { get; set; }

    public DateTime? LastUpdate { get; set; }

    public Guid LibraryId { get; set; }

    public DateTime DateCreated { get; set; }
    public static implicit operator MonGateAutoDTO(MonGate entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonGateAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            Ip = entity.Ip,
            Port = entity.Port,
            TypeId = entity.TypeId,
            CfgTypeId = entity.CfgTypeId,
            LastUpdate = entity.LastUpdate,
            LibraryId = entity.LibraryId,
            DateCreated = entity.DateCreated,
        };
    }


    /// <summary>
    /// The MonGate built here has CfgType, Library and Type set to null, and all four collections
    /// start empty from their initializers. Any counters, MonGatesEa rows or event history loaded
    /// on the source entity are not carried over.
    /// </summary>
    public static implicit operator MonGate(MonGateAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonGate
        {
            Id = entity.Id,
            Name = entity.Name,
            Ip = entity.Ip,
            Port = entity.Port,
            TypeId = entity.TypeId,
            CfgTypeId = entity.CfgTypeId,
            LastUpdate = entity.LastUpdate,
            LibraryId = entity.LibraryId,
            DateCreated = entity.DateCreated,
        };
    }
}
