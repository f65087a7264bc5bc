/*
 * Mirrors MonGateCfgType without its links and converts implicitly in both directions, copying Id,
 * Name and TypeId into a new object. A null source maps to null.
 */
namespace Service.Models.AppDbContext;

public partial class MonGateCfgTypeAutoDTO
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int TypeId { get; set; }
    public static implicit operator MonGateCfgTypeAutoDTO(MonGateCfgType entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonGateCfgTypeAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            TypeId = entity.TypeId,
        };
    }


    /// <summary>
    /// The new entity has Type set to null and an empty MonGates list, so only TypeId identifies
    /// its gate type.
    /// </summary>
    public static implicit operator MonGateCfgType(MonGateCfgTypeAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonGateCfgType
        {
            Id = entity.Id,
            Name = entity.Name,
            TypeId = entity.TypeId,
        };
    }
}
