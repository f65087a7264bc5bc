/*
 * Gate Uid record for a DateValue, identified by IdKey, InternalGuid and a long Id, with no
 * navigation link to its gate.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonitorGatesEa
{
    public Guid IdKey { get; set; }

    public long Id { get; set; }

    public Guid InternalGuid { get; set; }

    public Guid GateId { get; set; }

    public DateTime DateValue { get; set; }

    public string? Uid { get; set; }
}
