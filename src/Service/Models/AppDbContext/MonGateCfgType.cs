/*
 * Names a gate configuration type, ties it to a MonGateType through TypeId, and lists the MonGate
 * rows that use this configuration.
 */
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public partial class MonGateCfgType
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int TypeId { get; set; }

    public virtual ICollection<MonGate> MonGates { get; set; } = new List<MonGate>();

    public virtual MonGateType Type { get; set; } = null!;
}
