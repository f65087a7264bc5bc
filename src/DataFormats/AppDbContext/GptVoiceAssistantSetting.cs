/*
 * Voice assistant settings for the station named by StationId: an enable flag, voice type and
 * language ids, a prompt, a knowledge base, stop words, and stored ApiKey and FolderId strings.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  
public class GptVoiceAssistantSetting 
{

    /// <summary>
    /// There is no separate Id; StationId is the link to the station.
    /// </summary>
    public System.Guid StationId { get; set; }

    public bool IsEnabled { get; set; }

    public int VoiceTypeId { get; set; }

    public int LanguageId { get; set; }

    public Nullable<System.DateTime> LastUpdated { get; set; }

    public string Prompt { get; set; }

    public string KnowledgeBase { get; set; }

    public string StopWords { get; set; }

    public string ApiKey { get; set; }

    public string FolderId { get; set; }

    public System.DateTime DateCreated { get; set; }


    public virtual GptLanguage Language { get; set; }

    public virtual MonStation Station { get; set; }

    public virtual GptVoiceType VoiceType { get; set; }

}
}
