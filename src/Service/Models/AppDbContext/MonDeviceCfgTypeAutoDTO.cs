/*
 * Mirrors MonDeviceCfgType and converts to and from it implicitly, so either type can be assigned
 * to the other without a cast. Each direction creates a new object with the same Id and Name, and
 * a null source yields null.
 */
namespace Service.Models.AppDbContext;

public partial class MonDeviceCfgTypeAutoDTO
{
    public int Id { get; set; }

    public string? Name { get; set; }
    public static implicit operator MonDeviceCfgTypeAutoDTO(MonDeviceCfgType entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonDeviceCfgTypeAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
        };
    }


    public static implicit operator MonDeviceCfgType(MonDeviceCfgTypeAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonDeviceCfgType
        {
            Id = entity.Id,
            Name = entity.Name,
        };
    }
}
