/*
 * Flat copy of MonGatesCounter without the Gate link. Its implicit conversions in both directions
 * build a new object and return null for null input.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonGatesCounterAutoDTO
{
    public int Id { get; set; }

    public Guid GateId { get; set; }

    public DateTime DateValue { get; set; }

    public int? ValueIn { get; set; }

    public int? ValueOut { get; set; }
    public static implicit operator MonGatesCounterAutoDTO(MonGatesCounter entity)
    {
        if (entity == null)
        {
            return null;
        }

        // ValueIn and ValueOut stay nullable on both sides, so a missing count remains null rather
        // than becoming zero.
        return new MonGatesCounterAutoDTO
        {
            Id = entity.Id,
            GateId = entity.GateId,
            DateValue = entity.DateValue,
            ValueIn = entity.ValueIn,
            ValueOut = entity.ValueOut,
        };
    }


    public static implicit operator MonGatesCounter(MonGatesCounterAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        // Gate on the result is null, so GateId alone refers to the gate.
        return new MonGatesCounter
        {
            Id = entity.Id,
            GateId = entity.GateId,
            DateValue = entity.DateValue,
            ValueIn = entity.ValueIn,
            ValueOut = entity.ValueOut,
        };
    }
}
