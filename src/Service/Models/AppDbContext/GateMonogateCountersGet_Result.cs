/*
 * Describes a counter by Guid, name and address, links it to a gate Guid, and records its last
 * online time.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class GateMonogateCountersGet_Result
{
    public Guid? ID { get; set; }

    public string? Name { get; set; }

    public string? IP { get; set; }

    public Guid? GateID { get; set; }

    public DateTime? DateLastOnline { get; set; }
}
