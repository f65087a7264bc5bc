using Service.Models.AppDbContext;
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;
/// <summary>
/// Owner row. MonitorLibraries holds the libraries whose OwnerId points to it.
/// </summary>
public class MonitorOwner
{
// Id [uniqueidentifier] NOT NULL
// InternalGuid [uniqueidentifier] NOT NULL
// DateCreated [datetime] NOT NULL
// NameOriginal [nvarchar] (255) NOT NULL
// BpOwnerId [int] NULL
// Version [int] NULL
// FirmId [int] NULL
// Comment [nvarchar] (255) NULL
    public System.Guid Id { get; set; }
    public System.Guid InternalGuid { get; set; }
    public System.DateTime DateCreated { get; set; }
    /// <summary>
    /// The column is NOT NULL, so NameOriginal must hold a value before the row is stored.
    /// </summary>
    public string NameOriginal { get; set; }
    public int? BpOwnerId { get; set; }
    public int? Version { get; set; }
    public int? FirmId { get; set; }
    public string Comment { get; set; }

    /// <summary>
    /// Starts as an empty list, not null.
    /// </summary>
    public virtual ICollection<MonitorLibrary> MonitorLibraries { get; set; } = new List<MonitorLibrary>();
}
/// <summary>
/// DTO copy of MonitorOwner without the MonitorLibraries collection.
/// </summary>
public class MonitorOwnerAutoDTO
{
    // Id [uniqueidentifier] NOT NULL
    // InternalGuid [uniqueidentifier] NOT NULL
    // DateCreated [datetime] NOT NULL
    // NameOriginal [nvarchar] (255) NOT NULL
    // BpOwnerId [int] NULL
    // Version [int] NULL
    // FirmId [int] NULL
    // Comment [nvarchar] (255) NULL
    public System.Guid Id { get; set; }
    public System.Guid InternalGuid { get; set; }
    public System.DateTime DateCreated { get; set; }
    public string NameOriginal { get; set; }
    public int? BpOwnerId { get; set; }
    public int? Version { get; set; }
    public int? FirmId { get; set; }
    public string Comment { get; set; }
    /// <summary>
    /// Null in gives null out. The owner's libraries are not copied.
    /// </summary>
    public static implicit operator MonitorOwnerAutoDTO(MonitorOwner entity)
    {
        if (entity == null) { return null; }
        return new MonitorOwnerAutoDTO
        {
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            DateCreated = entity.DateCreated,
            NameOriginal = entity.NameOriginal,
            BpOwnerId = entity.BpOwnerId,
            Version = entity.Version,
            FirmId = entity.FirmId,
            Comment = entity.Comment
        };
    }
    /// <summary>
    /// The new MonitorOwner gets a fresh empty MonitorLibraries list, whatever the DTO came from.
    /// </summary>
    public static implicit operator MonitorOwner(MonitorOwnerAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorOwner
        {
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            DateCreated = entity.DateCreated,
            NameOriginal = entity.NameOriginal,
            BpOwnerId = entity.BpOwnerId,
            Version = entity.Version,
            FirmId = entity.FirmId,
            Comment = entity.Comment
        };
    }    
}
