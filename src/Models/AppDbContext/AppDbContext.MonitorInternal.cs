using Service.Models.AppDbContext;
using System;

namespace Service.Models.AppDbContext;
/// <summary>
/// Record keyed by Guid, with optional firm, payment and IP details.
/// </summary>
public class MonitorInternal
{
// Guid [uniqueidentifier] NOT NULL
// CustomName [nvarchar] (255) NULL
// FirmId [int] NULL
// DateCreated [datetime] NOT NULL
// PaymentDate [datetime] NULL
// PaymentDemoMode [bit] NULL
// IP [nvarchar] (64) NULL
// Comment [nvarchar] (255) NULL
    public System.Guid Guid { get; set; }
    public string CustomName { get; set; }
    public int? FirmId { get; set; }
    public System.DateTime DateCreated { get; set; }
    public System.DateTime? PaymentDate { get; set; }
    /// <summary>
    /// Maps a nullable bit column. Null means no value, which is distinct from 0.
    /// </summary>
    public int? PaymentDemoMode { get; set; }
    /// <summary>
    /// The IP column holds up to 64 characters, which fits the text form of an IPv4 or IPv6
    /// address.
    /// </summary>
    public string Ip { get; set; }
    public string Comment { get; set; }
}
/// <summary>
/// Mirrors MonitorInternal field for field. Both operators copy all eight columns, so a round trip
/// keeps every value.
/// </summary>
public class MonitorInternalAutoDTO
{
// Guid [uniqueidentifier] NOT NULL
// CustomName [nvarchar] (255) NULL
// FirmId [int] NULL
// DateCreated [datetime] NOT NULL
// PaymentDate [datetime] NULL
// PaymentDemoMode [bit] NULL
// IP [nvarchar] (64) NULL
// Comment [nvarchar] (255) NULL
    public System.Guid Guid { get; set; }
    public string CustomName { get; set; }
    public int? FirmId { get; set; }
    public System.DateTime DateCreated { get; set; }
    public System.DateTime? PaymentDate { get; set; }
    public int? PaymentDemoMode { get; set; }
    public string Ip { get; set; }
    public string Comment { get; set; }
    /// <summary>
    /// Null in gives null out. Nullable fields stay null.
    /// </summary>
    public static implicit operator MonitorInternalAutoDTO(MonitorInternal entity)
    {
        if (entity == null) { return null; }
        return new MonitorInternalAutoDTO
        {
            Guid = entity.Guid,
            CustomName = entity.CustomName,
            FirmId = entity.FirmId,
            DateCreated = entity.DateCreated,
            PaymentDate = entity.PaymentDate,
            PaymentDemoMode = entity.PaymentDemoMode,
            Ip = entity.Ip,
            Comment = entity.Comment
        };
    }
    /// <summary>
    /// Returns a new MonitorInternal, separate from any instance the caller already holds.
    /// </summary>
    public static implicit operator MonitorInternal(MonitorInternalAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorInternal
        {
            Guid = entity.Guid,
            CustomName = entity.CustomName,
            FirmId = entity.FirmId,
            DateCreated = entity.DateCreated,
            PaymentDate = entity.PaymentDate,
            PaymentDemoMode = entity.PaymentDemoMode,
            Ip = entity.Ip,
            Comment = entity.Comment
        };
    }    
}
