/*
 * A language with a name and a code string, plus the voice assistant settings that refer to it.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System.Collections.Generic;
  
public class GptLanguage 
{

    /// <summary>
    /// The settings collection starts empty.
    /// </summary>
    public GptLanguage()
    {

        this.GptVoiceAssistantSettings = new List<GptVoiceAssistantSetting>();

    }


    public int Id { get; set; }

    public string Name { get; set; }

    public string Code { get; set; }


    public virtual ICollection<GptVoiceAssistantSetting> GptVoiceAssistantSettings { get; set; }

}
}
