/*
 * Holds one gate's optional in and out counts for a DateValue, linked to its MonGate through
 * GateId.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonGatesCounter
{
    public int Id { get; set; }

    public Guid GateId { get; set; }

    public DateTime DateValue { get; set; }

    public int? ValueIn { get; set; }

    public int? ValueOut { get; set; }

    public virtual MonGate Gate { get; set; } = null!;
}
