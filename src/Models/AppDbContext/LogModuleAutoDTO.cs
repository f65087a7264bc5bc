/*
 * Converts Id and Name between LogModule and this flat form in both directions through implicit
 * operators, returning null for null input. Since LogModule has only these two fields, a round
 * trip keeps all of its data.
 */
namespace Service.Models.AppDbContext;

public class LogModuleAutoDTO
{
    public int Id { get; set; }

    public string Name { get; set; }

    public static implicit operator LogModuleAutoDTO(LogModule entity)
    {
        if (entity == null)
            return null;

        return new LogModuleAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name
        };
    }

    public static implicit operator LogModule(LogModuleAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new LogModule
        {
            Id = entity.Id,
            Name = entity.Name
        };
    }
}
