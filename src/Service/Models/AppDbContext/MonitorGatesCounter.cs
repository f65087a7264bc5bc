/*
 * Holds a gate's in and out counts for a DateValue, identified by IdKey, InternalGuid and a long
 * Id, with no link to the gate.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonitorGatesCounter
{
    public Guid IdKey { get; set; }

    public Guid InternalGuid { get; set; }

    public long Id { get; set; }

    public Guid GateId { get; set; }

    public DateTime DateValue { get; set; }

    public int? ValueIn { get; set; }

    public int? ValueOut { get; set; }
}
