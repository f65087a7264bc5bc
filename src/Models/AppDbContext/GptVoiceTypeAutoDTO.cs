/*
 * Copies Id, Name and Description between a GptVoiceType and this flat form through implicit
 * conversions, returning null for null. Converting back gives a GptVoiceType whose settings list
 * is new and empty, not the original's.
 */
namespace Service.Models.AppDbContext;

public class GptVoiceTypeAutoDTO
{
    public int Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public static implicit operator GptVoiceTypeAutoDTO(GptVoiceType entity)
    {
        if (entity == null)
            return null;

        return new GptVoiceTypeAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            Description = entity.Description
        };
    }

    public static implicit operator GptVoiceType(GptVoiceTypeAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new GptVoiceType
        {
            Id = entity.Id,
            Name = entity.Name,
            Description = entity.Description
        };
    }
}
