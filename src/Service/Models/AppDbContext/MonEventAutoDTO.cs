/*
 * Holds the scalar values of MonEvent without its EventType and history links, and converts
 * implicitly in both directions. Each direction makes a new object and returns null for a null
 * source.
 */
namespace Service.Models.AppDbContext;

public partial class MonEventAutoDTO
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int EventTypeId { get; set; }

    public int IsSingleEvent { get; set; }
    public static implicit operator MonEventAutoDTO(MonEvent entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonEventAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            EventTypeId = entity.EventTypeId,
            IsSingleEvent = entity.IsSingleEvent,
        };
    }


    /// <summary>
    /// On the resulting MonEvent, EventType is null and MonStationsEventHistories is a new empty
    /// list, so only EventTypeId survives the trip.
    /// </summary>
    public static implicit operator MonEvent(MonEventAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonEvent
        {
            Id = entity.Id,
            Name = entity.Name,
            EventTypeId = entity.EventTypeId,
            IsSingleEvent = entity.IsSingleEvent,
        };
    }
}
