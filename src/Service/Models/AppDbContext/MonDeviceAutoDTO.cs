/*
 * Holds the scalar values of MonDevice without its navigation links and converts implicitly in
 * both directions. Each conversion builds a new object, and a null source returns null.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonDeviceAutoDTO
{
    public Guid Id { get; set; }

    public DateTime DateCreated { get; set; }

    public string? Name { get; set; }

    public int TypeId { get; set; }

    public DateTime? LastUpdate { get; set; }

    public string? Cfg { get; set; }

    public string? Cfg2 { get; set; }

    public Guid LibraryId { get; set; }
    public static implicit operator MonDeviceAutoDTO(MonDevice entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonDeviceAutoDTO
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            Name = entity.Name,
            TypeId = entity.TypeId,
            LastUpdate = entity.LastUpdate,
            Cfg = entity.Cfg,
            Cfg2 = entity.Cfg2,
            LibraryId = entity.LibraryId,
        };
    }


    /// <summary>
    /// The resulting MonDevice carries only keys: Library and Type are null, and MonDeviceData is a
    /// fresh empty list from its initializer. A round trip through this DTO therefore drops any
    /// related data that was loaded on the source.
    /// </summary>
    public static implicit operator MonDevice(MonDeviceAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonDevice
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            Name = entity.Name,
            TypeId = entity.TypeId,
            LastUpdate = entity.LastUpdate,
            Cfg = entity.Cfg,
            Cfg2 = entity.Cfg2,
            LibraryId = entity.LibraryId,
        };
    }
}
