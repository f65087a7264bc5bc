/*
 * Names a gate type and lists both the configuration types and the gates that refer to it.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public partial class MonGateType
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public virtual ICollection<MonGateCfgType> MonGateCfgTypes { get; set; } = new List<MonGateCfgType>();

    public virtual ICollection<MonGate> MonGates { get; set; } = new List<MonGate>();
}
