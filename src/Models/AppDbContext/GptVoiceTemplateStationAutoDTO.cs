/*
 * Carries the two key fields and the IsActive flag of a template-station link and converts
 * implicitly to and from GptVoiceTemplateStation; null converts to null.
 */
using System;

namespace Service.Models.AppDbContext;

public class GptVoiceTemplateStationAutoDTO
{
    public int TemplateId { get; set; }

    public Guid StationId { get; set; }

    public bool? IsActive { get; set; }

    public static implicit operator GptVoiceTemplateStationAutoDTO(GptVoiceTemplateStation entity)
    {
        if (entity == null)
            return null;

        return new GptVoiceTemplateStationAutoDTO
        {
            TemplateId = entity.TemplateId,
            StationId = entity.StationId,
            IsActive = entity.IsActive
        };
    }

    /// <summary>
    /// The entity built here has null Station and Template references, since the DTO holds only
    /// their ids.
    /// </summary>
    public static implicit operator GptVoiceTemplateStation(GptVoiceTemplateStationAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new GptVoiceTemplateStation
        {
            TemplateId = entity.TemplateId,
            StationId = entity.StationId,
            IsActive = entity.IsActive
        };
    }
}
