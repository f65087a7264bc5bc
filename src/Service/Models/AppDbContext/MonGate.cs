/*
 * Describes a gate by name, optional IP address and port, type, configuration type, owning
 * library, creation time and last update. It links to its MonGateCfgType, MonGateType and
 * LibLibrary, and holds collections of counter rows, MonGatesEa rows, event history rows and
 * mono-gate count devices.
 */
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public partial class MonGate
{
    public Guid Id { get; set; }

    public string? Name { get; set; }

    public string? Ip { get; set; }

    public int? Port { get; set; }

    public int TypeId { get; set; }

    public int CfgTypeId { get; set; }

    public DateTime? LastUpdate { get; set; }

    public Guid LibraryId { get; set; }

    public DateTime DateCreated { get; set; }

    public virtual MonGateCfgType CfgType { get; set; } = null!;

    public virtual LibLibrary Library { get; set; } = null!;

    public virtual ICollection<MonGatesCounter> MonGatesCounters { get; set; } = new List<MonGatesCounter>();

    public virtual ICollection<MonGatesEa> MonGatesEas { get; set; } = new List<MonGatesEa>();

    public virtual ICollection<MonGatesEventHistory> MonGatesEventHistories { get; set; } = new List<MonGatesEventHistory>();

    public virtual ICollection<MonMonoGateCountDevice> MonMonoGateCountDevices { get; set; } = new List<MonMonoGateCountDevice>();

    public virtual MonGateType Type { get; set; } = null!;
}
