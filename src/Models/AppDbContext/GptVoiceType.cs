/*
 * Names a voice type with a description; GptVoiceAssistantSettings starts as an empty list of the
 * settings linked to this type.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class GptVoiceType
{
    public int Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public virtual ICollection<GptVoiceAssistantSetting> GptVoiceAssistantSettings { get; set; } = new List<GptVoiceAssistantSetting>();
}
