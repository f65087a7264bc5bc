using Service.Models.AppDbContext;
using System;

namespace Service.Models.AppDbContext;
/// <summary>
/// Snapshot of a service keyed by a Guid Id. IdLocal is a separate int kept next to it, and the two
/// are never derived from each other here.
/// </summary>
public class MonitorServicesSnapshot
{
// Id [uniqueidentifier] NOT NULL
// IdLocal [int] NOT NULL
// InternalGuid [uniqueidentifier] NOT NULL
// TypeId [int] NOT NULL
// Version [nvarchar] (255) NULL

    public System.Guid Id { get; set; } // Id [uniqueidentifier] NOT NULL
    public int IdLocal { get; set; } // IdLocal [int] NOT NULL
    public System.Guid InternalGuid { get; set; } // InternalGuid [uniqueidentifier] NOT NULL
    public int TypeId { get; set; } // TypeId [int] NOT NULL
    /// <summary>
    /// Text of up to 255 characters, or null.
    /// </summary>
    public string Version { get; set; } // Version [nvarchar] (255) NULL
}
/// <summary>
/// DTO copy of MonitorServicesSnapshot with the same five fields.
/// </summary>
public class MonitorServicesSnapshotAutoDTO
{
// Id [uniqueidentifier] NOT NULL
// IdLocal [int] NOT NULL
// InternalGuid [uniqueidentifier] NOT NULL
// TypeId [int] NOT NULL
// Version [nvarchar] (255) NULL
    public System.Guid Id { get; set; }
    public int IdLocal { get; set; }
    public System.Guid InternalGuid { get; set; }
    public int TypeId { get; set; }
    public string Version { get; set; }
    /// <summary>
    /// Null in gives null out. Version stays null when the source has none.
    /// </summary>
    public static implicit operator MonitorServicesSnapshotAutoDTO(MonitorServicesSnapshot entity)
    {
        if (entity == null) { return null; }
        return new MonitorServicesSnapshotAutoDTO
        {
            Id = entity.Id,
            IdLocal = entity.IdLocal,
            InternalGuid = entity.InternalGuid,
            TypeId = entity.TypeId,
            Version = entity.Version
        };
    }
    /// <summary>
    /// Returns a new snapshot instance. Null gives null.
    /// </summary>
    public static implicit operator MonitorServicesSnapshot(MonitorServicesSnapshotAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorServicesSnapshot
        {
            Id = entity.Id,
            IdLocal = entity.IdLocal,
            InternalGuid = entity.InternalGuid,
            TypeId = entity.TypeId,
            Version = entity.Version
        };
    }    
}
