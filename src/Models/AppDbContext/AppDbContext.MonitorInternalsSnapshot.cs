using Service.Models.AppDbContext;
using System;

namespace Service.Models.AppDbContext;
/// <summary>
/// Snapshot keyed by Guid alone. It repeats the payment and IP fields of MonitorInternal but has no
/// CustomName or FirmId.
/// </summary>
public class MonitorInternalsSnapshot
{
// Guid [uniqueidentifier] NOT NULL, PrimaryKey
// DateCreated [datetime] NOT NULL
// PaymentDate [datetime] NULL
// PaymentDemoMode [bit] NULL
// IP [nvarchar] (64) NULL
// Comment [nvarchar] (255) NULL

    public System.Guid Guid { get; set; } // Guid [uniqueidentifier] NOT NULL
    public System.DateTime DateCreated { get; set; } // DateCreated [datetime] NOT NULL
    public System.DateTime? PaymentDate { get; set; } // PaymentDate [datetime] NULL
    /// <summary>
    /// Backed by a nullable bit column. Null means no value, which is distinct from 0.
    /// </summary>
    public int? PaymentDemoMode { get; set; } // PaymentDemoMode [bit] NULL
    public string Ip { get; set; } // IP [nvarchar] (64) NULL
    public string Comment { get; set; } // Comment [nvarchar] (255) NULL
}
/// <summary>
/// DTO copy of MonitorInternalsSnapshot. A column added to the snapshot must also be added here and
/// to both operators.
/// </summary>
public class MonitorInternalsSnapshotAutoDTO
{
// Guid [uniqueidentifier] NOT NULL
// DateCreated [datetime] NOT NULL
// PaymentDate [datetime] NULL
// PaymentDemoMode [bit] NULL
// IP [nvarchar] (64) NULL
// Comment [nvarchar] (255) NULL
    public System.Guid Guid { get; set; }
    public System.DateTime DateCreated { get; set; }
    public System.DateTime? PaymentDate { get; set; }
    public int? PaymentDemoMode { get; set; }
    public string Ip { get; set; }
    public string Comment { get; set; }
    /// <summary>
    /// Null in gives null out. All six fields are copied.
    /// </summary>
    public static implicit operator MonitorInternalsSnapshotAutoDTO(MonitorInternalsSnapshot entity)
    {
        if (entity == null) { return null; }
        return new MonitorInternalsSnapshotAutoDTO
        {
            Guid = entity.Guid,
            DateCreated = entity.DateCreated,
            PaymentDate = entity.PaymentDate,
            PaymentDemoMode = entity.PaymentDemoMode,
            Ip = entity.Ip,
            Comment = entity.Comment
        };
    }
    /// <summary>
    /// Returns a new snapshot instance built from the DTO. Null gives null.
    /// </summary>
    public static implicit operator MonitorInternalsSnapshot(MonitorInternalsSnapshotAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorInternalsSnapshot
        {
            Guid = entity.Guid,
            DateCreated = entity.DateCreated,
            PaymentDate = entity.PaymentDate,
            PaymentDemoMode = entity.PaymentDemoMode,
            Ip = entity.Ip,
            Comment = entity.Comment
        };
    }    
}
