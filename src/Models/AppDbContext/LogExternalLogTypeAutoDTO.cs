/*
 * Copies Id, Name and ModuleId between LogExternalLogType and this flat form through implicit
 * operators, with null giving null. The entries list is not copied, so converting back yields a
 * type with an empty LogExternalLogs list.
 */
namespace Service.Models.AppDbContext;

public class LogExternalLogTypeAutoDTO
{
    public int Id { get; set; }

    public string Name { get; set; }

    public int ModuleId { get; set; }

    public static implicit operator LogExternalLogTypeAutoDTO(LogExternalLogType entity)
    {
        if (entity == null)
            return null;

        return new LogExternalLogTypeAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            ModuleId = entity.ModuleId
        };
    }

    public static implicit operator LogExternalLogType(LogExternalLogTypeAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new LogExternalLogType
        {
            Id = entity.Id,
            Name = entity.Name,
            ModuleId = entity.ModuleId
        };
    }
}
