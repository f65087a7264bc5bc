/*
 * Mirrors MonitorGatesCounter with implicit conversions in both directions. Each conversion
 * creates a new object and copies all three identifiers, the gate id, the date and the nullable in
 * and out counts. A null source returns null.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonitorGatesCounterAutoDTO
{
    public Guid IdKey { get; set; }

    public Guid InternalGuid { get; set; }

    /// <summary>
    /// Id is a long on both sides, unlike the int Id of MonGatesCounter, so values beyond the int
    /// range survive conversion intact.
    /// </summary>
    public long Id { get; set; }

    public Guid GateId { get; set; }

    public DateTime DateValue { get; set; }

    public int? ValueIn { get; set; }

    public int? ValueOut { get; set; }
    public static implicit operator MonitorGatesCounterAutoDTO(MonitorGatesCounter entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonitorGatesCounterAutoDTO
        {
            IdKey = entity.IdKey,
            InternalGuid = entity.InternalGuid,
            Id = entity.Id,
            GateId = entity.GateId,
            DateValue = entity.DateValue,
            ValueIn = entity.ValueIn,
            ValueOut = entity.ValueOut,
        };
    }


    public static implicit operator MonitorGatesCounter(MonitorGatesCounterAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        // MonitorGatesCounter declares no navigation links, so converting back leaves no related
        // object null.
        return new MonitorGatesCounter
        {
            IdKey = entity.IdKey,
            InternalGuid = entity.InternalGuid,
            Id = entity.Id,
            GateId = entity.GateId,
            DateValue = entity.DateValue,
            ValueIn = entity.ValueIn,
            ValueOut = entity.ValueOut,
        };
    }
}
