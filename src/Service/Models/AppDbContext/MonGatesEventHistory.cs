/*
 * Logs an event at a gate with its time, event id, an optional comment and a count, linked to the
 * MonGate through GateId.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonGatesEventHistory
{
    public int Id { get; set; }

    public DateTime DateValue { get; set; }

    public Guid GateId { get; set; }

    public int EventId { get; set; }

    public string? Comment { get; set; }

    public int Count { get; set; }

    public virtual MonGate Gate { get; set; } = null!;
}
