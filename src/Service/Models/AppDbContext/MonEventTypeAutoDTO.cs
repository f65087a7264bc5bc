/*
 * Mirrors MonEventType without its MonEvents list and converts implicitly in both directions,
 * copying Id and Name into a new object. A null source gives null, and an entity built from the
 * DTO starts with an empty MonEvents list.
 */
namespace Service.Models.AppDbContext;

public partial class MonEventTypeAutoDTO
{
    public int Id { get; set; }

    public string? Name { get; set; }
    public static implicit operator MonEventTypeAutoDTO(MonEventType entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonEventTypeAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
        };
    }


    public static implicit operator MonEventType(MonEventTypeAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonEventType
        {
            Id = entity.Id,
            Name = entity.Name,
        };
    }
}
