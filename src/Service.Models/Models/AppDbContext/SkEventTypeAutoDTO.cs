/*
 * Carries only the Id and Name of an event type. Implicit conversions in both directions copy
 * those two fields into a new object and map null to null.
 */
namespace Service.Models.AppDbContext;

public class SkEventTypeAutoDTO
{
    public int Id { get; set; }

    public string Name { get; set; }

    public static implicit operator SkEventTypeAutoDTO(SkEventType entity)
    {
        if (entity == null)
        {
            return null;
        }
        return new SkEventTypeAutoDTO()
        {
            Id = entity.Id,
            Name = entity.Name
        };
    }

    /// <summary>
    /// The resulting SkEventType has empty history collections.
    /// </summary>
    public static implicit operator SkEventType(SkEventTypeAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }
        return new SkEventType()
        {
            Id = entity.Id,
            Name = entity.Name
        };
    }
}
