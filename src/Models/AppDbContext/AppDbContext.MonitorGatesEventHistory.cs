using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Entity for the gate event history table. Only IdKey, Id and InternalGuid are non-nullable; every
/// other column may be null.
/// </summary>
public class MonitorGatesEventHistory
{
//  [uniqueidentifier] NOT NULL, PrimaryKey
// Id [bigint] NOT NULL
// InternalGuid [uniqueidentifier] NOT NULL
// DateValue [datetime] NULL
// GateId [uniqueidentifier] NULL
// EventId [int] NULL
// Comment [nvarchar](255) NULL
// Count [int] NULL
public System.Guid IdKey { get; set; } // IdKey [uniqueidentifier] NOT NULL
public long Id { get; set; } // Id [bigint] NOT NULL
public System.Guid InternalGuid { get; set; } // InternalGuid [uniqueidentifier] NOT NULL
public System.DateTime? DateValue { get; set; } // DateValue [datetime] NULL
public System.Guid? GateId { get; set; } // GateId [uniqueidentifier] NULL
public int? EventId { get; set; } // EventId [int] NULL
public string Comment { get; set; }  // Comment [nvarchar](255) NULL
public int? Count { get; set; } // Count [int] NULL
}
public class MonitorGatesEventHistoryAutoDTO
{
// IdKey [uniqueidentifier] NOT NULL
// Id [bigint] NOT NULL
// InternalGuid [uniqueidentifier] NOT NULL
// DateValue [datetime] NULL
// GateId [uniqueidentifier] NULL
// EventId [int] NULL
// Comment [nvarchar](255) NULL
// Count [int] NULL
    public System.Guid IdKey { get; set; }
    public long Id { get; set; }
    public System.Guid InternalGuid { get; set; }
    public System.DateTime DateValue { get; set; }
    public System.Guid GateId { get; set; }
    public int EventId { get; set; }
    public string Comment { get; set; }
    public int Count { get; set; }

    /// <summary>
    /// Null columns become defaults. A null EventId or Count becomes 0, DateValue becomes
    /// DateTime.MinValue and GateId becomes Guid.Empty, so in the DTO a missing value cannot be
    /// told from a real zero.
    /// </summary>
    public static implicit operator MonitorGatesEventHistoryAutoDTO(MonitorGatesEventHistory entity)
    {
        if (entity == null) { return null; }
        return new MonitorGatesEventHistoryAutoDTO
        {
            IdKey = entity.IdKey,
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            DateValue = entity.DateValue.GetValueOrDefault(),
            GateId = entity.GateId.GetValueOrDefault(),
            EventId = entity.EventId.GetValueOrDefault(),
            Comment = entity.Comment,
            Count = entity.Count.GetValueOrDefault()
        };
    }
    /// <summary>
    /// Every nullable column comes back set. A null read from the database and converted both ways
    /// is written back as 0, MinValue or Guid.Empty, not null. A null DTO still gives null.
    /// </summary>
    public static implicit operator MonitorGatesEventHistory(MonitorGatesEventHistoryAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorGatesEventHistory
        {
            IdKey = entity.IdKey,
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            DateValue = entity.DateValue,
            GateId = entity.GateId,
            EventId = entity.EventId,
            Comment = entity.Comment,
            Count = entity.Count
        };
    }    
}
