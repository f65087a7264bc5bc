/*
 * Records a Uid string seen at a gate at a DateValue, linked to its MonGate by GateId.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonGatesEa
{
    public int Id { get; set; }

    public Guid GateId { get; set; }

    public DateTime DateValue { get; set; }

    public string? Uid { get; set; }

    public virtual MonGate Gate { get; set; } = null!;
}
