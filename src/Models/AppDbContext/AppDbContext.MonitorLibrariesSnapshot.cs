using Service.Models.AppDbContext;
using System;

namespace Service.Models.AppDbContext;
public class MonitorLibrariesSnapshot
{
    // Id [uniqueidentifier] NOT NULL  
    // InternalGuid [uniqueidentifier] NOT NULL  
    // Guid [uniqueidentifier] NOT NULL  
    // Name [nvarchar] (255) NOT NULL  
    // FullName [nvarchar] (255) NULL  
    // Manager [nvarchar] (255) NULL  
    // Phone [nvarchar] (255) NULL  
    // Address [nvarchar] (255) NULL  
    // DateCreated [datetime] NOT NULL  
    // TagServiceCount [int] NOT NULL  
    // TagServiceCountHash [nvarchar] (255) NULL 
    public System.Guid Id { get; set; } // Id [uniqueidentifier] NOT NULL
    public System.Guid InternalGuid { get; set; } // InternalGuid [uniqueidentifier] NOT NULL
    public System.Guid Guid { get; set; } // Guid [uniqueidentifier] NOT NULL
    public string Name { get; set; } // Name [nvarchar] (255) NOT NULL
    public string FullName { get; set; } // FullName [nvarchar] (255) NULL
    public string Manager { get; set; } // Manager [nvarchar] (255) NULL
    public string Phone { get; set; } // Phone [nvarchar] (255) NULL  
    public string Address { get; set; } // Address [nvarchar] (255) NULL
    public System.DateTime DateCreated { get; set; } // DateCreated [datetime] NOT NULL
    public int TagServiceCount { get; set; } // TagServiceCount [int] NOT NULL
    public string TagServiceCountHash { get; set; } // TagServiceCountHash [nvarchar] (255) NULL
}
public class MonitorLibrariesSnapshotAutoDTO
{
// Id [uniqueidentifier] NOT NULL  
// InternalGuid [uniqueidentifier] NOT NULL  
// Guid [uniqueidentifier] NOT NULL  
// Name [nvarchar] (255) NOT NULL  
// FullName [nvarchar] (255) NULL  
// Manager [nvarchar] (255) NULL  
// Phone [nvarchar] (255) NULL  
// Address [nvarchar] (255) NULL  
// DateCreated [datetime] NOT NULL  
// TagServiceCount [int] NOT NULL  
// TagServiceCountHash [nvarchar] (255) NULL 
    public System.Guid Id { get; set; }
    public System.Guid InternalGuid { get; set; }
    public System.Guid Guid { get; set; }
    public string Name { get; set; }
    public string FullName { get; set; }
    public string Manager { get; set; }
    public string Phone { get; set; }
    public string Address { get; set; }
    public System.DateTime DateCreated { get; set; }
    public int TagServiceCount { get; set; }
    public string TagServiceCountHash { get; set; }
    public static implicit operator MonitorLibrariesSnapshotAutoDTO(MonitorLibrariesSnapshot entity)
    {
        if (entity == null) { return null; }
        return new MonitorLibrariesSnapshotAutoDTO
        {
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            Guid = entity.Guid,
            Name = entity.Name,
            FullName = entity.FullName,
            Manager = entity.Manager,
            Phone = entity.Phone,
            Address = entity.Address,
            DateCreated = entity.DateCreated,
            TagServiceCount = entity.TagServiceCount,
            TagServiceCountHash = entity.TagServiceCountHash
        };
    }
    public static implicit operator MonitorLibrariesSnapshot(MonitorLibrariesSnapshotAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorLibrariesSnapshot
        {
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            Guid = entity.Guid,
            Name = entity.Name,
            FullName = entity.FullName,
            Manager = entity.Manager,
            Phone = entity.Phone,
            Address = entity.Address,
            DateCreated = entity.DateCreated,
            TagServiceCount = entity.TagServiceCount,
            TagServiceCountHash = entity.TagServiceCountHash
        };
    }    
}
