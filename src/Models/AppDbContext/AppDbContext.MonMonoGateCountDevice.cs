using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Row for a gate counting device. The property types follow the column list above: Ip and
/// DateLastOnline are nullable, and the rest are required.
/// </summary>
public class MonMonoGateCountDevice
{
    // Id [uniqueidentifier] NOT NULL
    // Name [nvarchar] (255) NOT NULL
    // Ip [nvarchar] (45) NULL
    // Port [int] NOT NULL
    // DateLastOnline [datetime] NULL
    // GateId [uniqueidentifier] NOT NULL
    // DateCreated [datetime] NOT NULL
    public System.Guid Id { get; set; }

    /// <summary>
    /// Navigation to the gate that GateId points at. Neither DTO operator below reads or sets it.
    /// </summary>
    public virtual MonGate Gate { get; set; }

    public string Name { get; set; }
    public string Ip { get; set; }
    public int Port { get; set; }
    public DateTime? DateLastOnline { get; set; }
    public System.Guid GateId { get; set; }
    public DateTime DateCreated { get; set; }
}
/// <summary>
/// Flat copy of MonMonoGateCountDevice without the Gate navigation. A column added to the entity
/// must also be added here and to both operators, or conversion drops it silently.
/// </summary>
public class MonMonoGateCountDeviceAutoDTO
{
    // Id [uniqueidentifier] NOT NULL
    // Name [nvarchar] (255) NOT NULL
    // Ip [nvarchar] (45) NULL
    // Port [int] NOT NULL
    // DateLastOnline [datetime] NULL
    // GateId [uniqueidentifier] NOT NULL
    // DateCreated [datetime] NOT NULL
    public System.Guid Id { get; set; }
    public string Name { get; set; }
    public string Ip { get; set; }
    public int Port { get; set; }
    public System.DateTime? DateLastOnline { get; set; }
    public System.Guid GateId { get; set; }
    public System.DateTime DateCreated { get; set; }
    /// <summary>
    /// A null entity gives a null DTO, so converting a row that was not found does not throw.
    /// </summary>
    public static implicit operator MonMonoGateCountDeviceAutoDTO(MonMonoGateCountDevice entity)
    {
        if (entity == null) { return null; }
        return new MonMonoGateCountDeviceAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            Ip = entity.Ip,
            Port = entity.Port,
            DateLastOnline = entity.DateLastOnline,
            GateId = entity.GateId,
            DateCreated = entity.DateCreated
        };
    }
    /// <summary>
    /// The new entity has Gate left null. Only GateId links it to its gate.
    /// </summary>
    public static implicit operator MonMonoGateCountDevice(MonMonoGateCountDeviceAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonMonoGateCountDevice
        {
            Id = entity.Id,
            Name = entity.Name,
            Ip = entity.Ip,
            Port = entity.Port,
            DateLastOnline = entity.DateLastOnline,
            GateId = entity.GateId,
            DateCreated = entity.DateCreated
        };
    }    
}
