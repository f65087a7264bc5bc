using Service.Models.AppDbContext;
using System;

namespace Service.Models.AppDbContext;
/// <summary>
/// Snapshot of an owner keyed by Id. Unlike MonitorOwner, it has Name and a required Version, and
/// it has no firm or comment fields.
/// </summary>
public class MonitorOwnersSnapshot
{
// Id [uniqueidentifier] NOT NULL, PrimaryKey
// InternalGuid [uniqueidentifier] NOT NULL
// DateCreated [datetime] NOT NULL
// Name [nvarchar] (255) NOT NULL
// Version [int] NOT NULL

    public System.Guid Id { get; set; } // Id [uniqueidentifier] NOT NULL
    public System.Guid InternalGuid { get; set; }
    public System.DateTime DateCreated { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Version is a required int here, while MonitorOwner.Version is int?. A null owner version
    /// needs a value before it fits.
    /// </summary>
    public int Version { get; set; }
}
/// <summary>
/// DTO copy of MonitorOwnersSnapshot with the same five fields.
/// </summary>
public class MonitorOwnersSnapshotAutoDTO
{
// Id [uniqueidentifier] NOT NULL
// InternalGuid [uniqueidentifier] NOT NULL
// DateCreated [datetime] NOT NULL
// Name [nvarchar] (255) NOT NULL
// Version [int] NOT NULL
    public System.Guid Id { get; set; }
    public System.Guid InternalGuid { get; set; }
    public System.DateTime DateCreated { get; set; }
    public string Name { get; set; }
    public int Version { get; set; }

    /// <summary>
    /// Null in gives null out. All five fields are copied.
    /// </summary>
    public static implicit operator MonitorOwnersSnapshotAutoDTO(MonitorOwnersSnapshot entity)
    {
        if (entity == null) { return null; }
        return new MonitorOwnersSnapshotAutoDTO
        {
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            DateCreated = entity.DateCreated,
            Name = entity.Name,
            Version = entity.Version
        };
    }
    /// <summary>
    /// Returns a new snapshot instance built from the DTO. Null gives null.
    /// </summary>
    public static implicit operator MonitorOwnersSnapshot(MonitorOwnersSnapshotAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorOwnersSnapshot
        {
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            DateCreated = entity.DateCreated,
            Name = entity.Name,
            Version = entity.Version
        };
    }    
}
