/*
 * Mirrors MonGateType and converts implicitly in both directions, copying Id and Name into a new
 * object. A null source yields null, and an entity built from the DTO starts with empty
 * MonGateCfgTypes and MonGates lists.
 */
namespace Service.Models.AppDbContext;

public partial class MonGateTypeAutoDTO
{
    public int Id { get; set; }

    public string? Name { get; set; }
    public static implicit operator MonGateTypeAutoDTO(MonGateType entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonGateTypeAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
        };
    }


    public static implicit operator MonGateType(MonGateTypeAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonGateType
        {
            Id = entity.Id,
            Name = entity.Name,
        };
    }
}
