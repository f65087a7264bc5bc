/*
 * Describes a gate by Guid identifier, name, network endpoint, integer type and a nullable
 * last-update timestamp.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class GateGatesInfoGet_Result
{
    public Guid? ID { get; set; }

    public string? Name { get; set; }

    public string? IP { get; set; }

    public int? Port { get; set; }

    public int? TypeID { get; set; }

    public DateTime? LastUpdate { get; set; }
}
