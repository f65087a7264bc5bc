using Service.Models.AppDbContext;
using System;

namespace Service.Models.AppDbContext;
/// <summary>
/// Library row that belongs to a MonitorOwner through OwnerId.
/// </summary>
public class MonitorLibrary
{
// Id [uniqueidentifier] NOT NULL
// OwnerId [uniqueidentifier] NOT NULL
// DateCreated [datetime] NOT NULL
// BpUnitId [int] NULL
// Name [nvarchar] (MAX) NOT NULL
// FullName [nvarchar] (255) NULL
// Manager [nvarchar] (MAX) NULL
// Phone [nvarchar] (255) NULL
// Address [nvarchar] (255) NULL
// LastUpdate [datetime] NULL
// TagServiceCount [int] NULL
// TagServiceCountHash [nvarchar] (255) NULL
// FirmId [int] NULL
// Comment [nvarchar] (255) NULL
    public System.Guid Id { get; set; }
    public System.Guid OwnerId { get; set; }
    public System.DateTime DateCreated { get; set; }
    /// <summary>
    /// BpUnitId, FirmId and TagServiceCount are nullable. Null means no value, which differs from
    /// 0.
    /// </summary>
    public int? BpUnitId { get; set; }
    public string Name { get; set; }
    public string FullName { get; set; }
    public string Manager { get; set; }
    public string Phone { get; set; }
    public string Address { get; set; }
    /// <summary>
    /// TagServiceCount and TagServiceCountHash are copied as a pair by both operators. Neither is
    /// recomputed from the other.
    /// </summary>
    public int? TagServiceCount { get; set; }
    public string TagServiceCountHash { get; set; }
    public int? FirmId { get; set; }
    public string Comment { get; set; }
    /// <summary>
    /// The Owner navigation is not part of the DTO.
    /// </summary>
    public virtual MonitorOwner Owner { get; set; }
}
/// <summary>
/// Scalar copy of MonitorLibrary without the Owner navigation. Adding a column means updating this
/// class and both operators.
/// </summary>
public class MonitorLibraryAutoDTO
{
    // Id [uniqueidentifier] NOT NULL
    // OwnerId [uniqueidentifier] NOT NULL
    // DateCreated [datetime] NOT NULL
    // BpUnitId [int] NULL
    // Name [nvarchar] (MAX) NOT NULL
    // FullName [nvarchar] (255) NULL
    // Manager [nvarchar] (MAX) NULL
    // Phone [nvarchar] (255) NULL
    // Address [nvarchar] (255) NULL
    // LastUpdate [datetime] NULL
    // TagServiceCount [int] NULL
    // TagServiceCountHash [nvarchar] (255) NULL
    // FirmId [int] NULL
    // Comment [nvarchar] (255) NULL

    public System.Guid Id { get; set; }
    public System.Guid OwnerId { get; set; }
    public System.DateTime DateCreated { get; set; }
    public int? BpUnitId { get; set; }
    public string Name { get; set; }
    public string FullName { get; set; }
    public string Manager { get; set; }
    public string Phone { get; set; }
    public string Address { get; set; }
    public int? TagServiceCount { get; set; }
    public string TagServiceCountHash { get; set; }
    public int? FirmId { get; set; }
    public string Comment { get; set; }

    /// <summary>
    /// Null in gives null out. OwnerId is copied, but the Owner object is not.
    /// </summary>
    public static implicit operator MonitorLibraryAutoDTO(MonitorLibrary entity)
    {
        if (entity == null) { return null; }
        return new MonitorLibraryAutoDTO
        {
            Id = entity.Id,
            OwnerId = entity.OwnerId,
            DateCreated = entity.DateCreated,
            BpUnitId = entity.BpUnitId,
            Name = entity.Name,
            FullName = entity.FullName,
            Manager = entity.Manager,
            Phone = entity.Phone,
            Address = entity.Address,
            TagServiceCount = entity.TagServiceCount,
            TagServiceCountHash = entity.TagServiceCountHash,
            FirmId = entity.FirmId,
            Comment = entity.Comment
        };
    }
    /// <summary>
    /// The new MonitorLibrary has Owner null and OwnerId set.
    /// </summary>
    public static implicit operator MonitorLibrary(MonitorLibraryAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorLibrary
        {
            Id = entity.Id,
            OwnerId = entity.OwnerId,
            DateCreated = entity.DateCreated,
            BpUnitId = entity.BpUnitId,
            Name = entity.Name,
            FullName = entity.FullName,
            Manager = entity.Manager,
            Phone = entity.Phone,
            Address = entity.Address,
            TagServiceCount = entity.TagServiceCount,
            TagServiceCountHash = entity.TagServiceCountHash,
            FirmId = entity.FirmId,
            Comment = entity.Comment
        };
    }    
}
