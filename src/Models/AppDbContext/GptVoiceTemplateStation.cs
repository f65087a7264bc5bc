/*
 * Joins a response template to a station by TemplateId and StationId, with a nullable IsActive
 * flag and references to both objects.
 */
using System;

namespace Service.Models.AppDbContext;

public class GptVoiceTemplateStation
{
    public int TemplateId { get; set; }

    public Guid StationId { get; set; }

    public bool? IsActive { get; set; }

    public virtual MonStation Station { get; set; }

    public virtual GptVoiceResponseTemplate Template { get; set; }
}
