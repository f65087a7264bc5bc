/*
 * Mirrors MonGatesEa without the Gate link and converts implicitly in both directions, copying Id,
 * GateId, DateValue and Uid into a new object. Null in gives null out, and an entity built from
 * the DTO has Gate set to null.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonGatesEaAutoDTO
{
    public int Id { get; set; }

    public Guid GateId { get; set; }

    public DateTime DateValue { get; set; }

    public string? Uid { get; set; }
    public static implicit operator MonGatesEaAutoDTO(MonGatesEa entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonGatesEaAutoDTO
        {
            Id = entity.Id,
            GateId = entity.GateId,
            DateValue = entity.DateValue,
            Uid = entity.Uid,
        };
    }


    public static implicit operator MonGatesEa(MonGatesEaAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonGatesEa
        {
            Id = entity.Id,
            GateId = entity.GateId,
            DateValue = entity.DateValue,
            Uid = entity.Uid,
        };
    }
}
