using Service.Models.AppDbContext;
using System;

namespace Service.Models.AppDbContext;
/// <summary>
/// Slimmer station record than MonStation: only identity, type, library, serial and last update,
/// with no navigations.
/// </summary>
public class MonitorStation
{
    // Id [uniqueidentifier] NOT NULL
    // DateCreated [datetime] NOT NULL
    // Name [nvarchar] (MAX) NULL
    // StationTypeId [int] NOT NULL
    // LastUpdate [datetime] NULL
    // SN [nvarchar] (max) NULL
    // LibraryId [uniqueidentifier] NOT NULL
    public System.Guid Id { get; set; }
    public System.DateTime DateCreated { get; set; }
    /// <summary>
    /// Nullable here, as the column list says, while MonStation's list marks Name as required.
    /// </summary>
    public string Name { get; set; }
    public int StationTypeId { get; set; }
    public System.DateTime? LastUpdate { get; set; }
    public string Sn { get; set; }
    public System.Guid LibraryId { get; set; }
}
/// <summary>
/// DTO copy of MonitorStation with the same seven fields.
/// </summary>
public class MonitorStationAutoDTO
{
    // Id [uniqueidentifier] NOT NULL
    // DateCreated [datetime] NOT NULL
    // Name [nvarchar] (MAX) NULL
    // StationTypeId [int] NOT NULL
    // LastUpdate [datetime] NULL
    // SN [nvarchar] (max) NULL
    // LibraryId [uniqueidentifier] NOT NULL
    public System.Guid Id { get; set; }
    public System.DateTime DateCreated { get; set; }
    public string Name { get; set; }
    public int StationTypeId { get; set; }
    public System.DateTime? LastUpdate { get; set; }
    public string Sn { get; set; }
    public System.Guid LibraryId { get; set; }

    /// <summary>
    /// Null in gives null out. LastUpdate and Sn stay null when unset.
    /// </summary>
    public static implicit operator MonitorStationAutoDTO(MonitorStation entity)
    {
        if (entity == null) { return null; }
        return new MonitorStationAutoDTO
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            Name = entity.Name,
            StationTypeId = entity.StationTypeId,
            LastUpdate = entity.LastUpdate,
            Sn = entity.Sn,
            LibraryId = entity.LibraryId
        };
    }
    /// <summary>
    /// Returns a new MonitorStation built from the DTO. Null gives null.
    /// </summary>
    public static implicit operator MonitorStation(MonitorStationAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorStation
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            Name = entity.Name,
            StationTypeId = entity.StationTypeId,
            LastUpdate = entity.LastUpdate,
            Sn = entity.Sn,
            LibraryId = entity.LibraryId
        };
    }    
}
