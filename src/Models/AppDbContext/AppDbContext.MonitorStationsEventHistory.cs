using Service.Models.AppDbContext;
using System;

namespace Service.Models.AppDbContext;

// monStationsEventHistory
public class MonitorStationsEventHistory
{
//   [bigint] NOT NULL, PrimaryKey
// IdKey [uniqueidentifier] NOT NULL, PrimaryKey
// InternalGuid [uniqueidentifier] NOT NULL, PrimaryKey
// StationId [uniqueidentifier] NOT NULL, PrimaryKey
// DateEvent [datetime] NOT NULL, PrimaryKey
// EventId [int] NOT NULL
// Message [nvarchar] (255) NULL
// Count [int] NULL
// UserCode [nvarchar] (50) NULL
// PairId [int] NULL

    public long Id { get; set; } // Id [bigint] NOT NULL, PrimaryKey
    
    /// <summary>
    /// Part of a five-column key together with Id, InternalGuid, StationId and DateEvent. Two event
    /// rows are distinct only if at least one of these differs.
    /// </summary>
    public System.Guid IdKey { get; set; } // IdKey [uniqueidentifier] NOT NULL, PrimaryKey
    public System.Guid InternalGuid { get; set; } // InternalGuid [uniqueidentifier] NOT NULL, PrimaryKey
    public System.Guid StationId { get; set; } // StationId [uniqueidentifier] NOT NULL, PrimaryKey
    /// <summary>
    /// DateEvent is in the key. A SQL Server datetime keeps about 1/300 s, so two events with
    /// otherwise equal keys that are closer than that collide.
    /// </summary>
    public System.DateTime DateEvent { get; set; } // DateEvent [datetime] NOT NULL, PrimaryKey
    public int EventId { get; set; } // EventId [int] NOT NULL
    public string Message { get; set; } // Message [nvarchar] (255) NULL
    /// <summary>
    /// Count and PairId are nullable. Null is kept distinct from 0 through both conversions.
    /// </summary>
    public int? Count { get; set; } // Count [int] NULL
    /// <summary>
    /// The column holds at most 50 characters.
    /// </summary>
    public string UserCode { get; set; } // UserCode [nvarchar] (50) NULL
    public int? PairId { get; set; } // PairId [int] NULL
}
/// <summary>
/// Mirrors MonitorStationsEventHistory, with all ten columns and the same five key fields.
/// </summary>
public class MonitorStationsEventHistoryAutoDTO
{
// Id [bigint] NOT NULL, PrimaryKey
// IdKey [uniqueidentifier] NOT NULL, PrimaryKey
// InternalGuid [uniqueidentifier] NOT NULL, PrimaryKey
// StationId [uniqueidentifier] NOT NULL, PrimaryKey
// DateEvent [datetime] NOT NULL, PrimaryKey
// EventId [int] NOT NULL
// Message [nvarchar] (255) NULL
// Count [int] NULL
// UserCode [nvarchar] (50) NULL
// PairId [int] NULL
    public long Id { get; set; }
    public System.Guid IdKey { get; set; }
    public System.Guid InternalGuid { get; set; }
    public System.Guid StationId { get; set; }
    public System.DateTime DateEvent { get; set; }
    public int EventId { get; set; }
    public string Message { get; set; }
    public int? Count { get; set; }
    public string UserCode { get; set; }
    public int? PairId { get; set; }

    /// <summary>
    /// Null in gives null out. Key fields are copied as given, and none is generated here.
    /// </summary>
    public static implicit operator MonitorStationsEventHistoryAutoDTO(MonitorStationsEventHistory entity)
    {
        if (entity == null) { return null; }
        return new MonitorStationsEventHistoryAutoDTO
        {
            Id = entity.Id,
            IdKey = entity.IdKey,
            InternalGuid = entity.InternalGuid,
            StationId = entity.StationId,
            DateEvent = entity.DateEvent,
            EventId = entity.EventId,
            Message = entity.Message,
            Count = entity.Count,
            UserCode = entity.UserCode,
            PairId = entity.PairId
        };
    }
    /// <summary>
    /// Returns a new event entity from the DTO. Null gives null.
    /// </summary>
    public static implicit operator MonitorStationsEventHistory(MonitorStationsEventHistoryAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorStationsEventHistory
        {
            Id = entity.Id,
            IdKey = entity.IdKey,
            InternalGuid = entity.InternalGuid,
            StationId = entity.StationId,
            DateEvent = entity.DateEvent,
            EventId = entity.EventId,
            Message = entity.Message,
            Count = entity.Count,
            UserCode = entity.UserCode,
            PairId = entity.PairId
        };
    }    
}
