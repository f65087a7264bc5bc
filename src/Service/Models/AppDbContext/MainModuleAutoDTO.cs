/*
 * Mirrors MainModule and converts to and from it implicitly, so either type can be assigned to the
 * other without a cast. Each direction builds a new object with the same Id and Name, and a null
 * source gives null instead of an exception.
 */
namespace Service.Models.AppDbContext;

public partial class MainModuleAutoDTO
{
    public int Id { get; set; }

    public string? Name { get; set; }
    public static implicit operator MainModuleAutoDTO(MainModule entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MainModuleAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
        };
    }


    public static implicit operator MainModule(MainModuleAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MainModule
        {
            Id = entity.Id,
            Name = entity.Name,
        };
    }
}
