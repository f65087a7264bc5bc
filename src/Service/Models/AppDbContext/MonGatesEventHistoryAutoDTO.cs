/*
 * Flat copy of MonGatesEventHistory without its Gate link, with implicit conversions in both
 * directions. Each conversion builds a new object from the scalar values declared here and returns
 * null for a null source.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonGatesEventHistoryAutoDTO
{
    public int Id { get; set; }

    public DateTime DateValue { get; set; }

    public Guid GateId { get; set; }

    public int EventId { get; set; }

    public string? Comment { get; set; }

    public int Count { get; set; }
    public static implicit operator MonGatesEventHistoryAutoDTO(MonGatesEventHistory entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonGatesEventHistoryAutoDTO
        {
            Id = entity.Id,
            DateValue = entity.DateValue,
            GateId = entity.GateId,
            EventId = entity.EventId,
            Comment = entity.Comment,
            Count = entity.Count,
        };
    }


    /// <summary>
    /// Gate on the new entity is null from its initializer. EventId is copied as a plain number,
    /// since this entity declares no navigation link for it.
    /// </summary>
    public static implicit operator MonGatesEventHistory(MonGatesEventHistoryAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonGatesEventHistory
        {
            Id = entity.Id,
            DateValue = entity.DateValue,
            GateId = entity.GateId,
            EventId = entity.EventId,
            Comment = entity.Comment,
            Count = entity.Count,
        };
    }
}
