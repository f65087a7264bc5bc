/*
 * Converts GptVoiceAssistantSetting to and from a flat object carrying all eleven of its scalar
 * fields, including ApiKey and FolderId, by implicit cast in each direction. A null argument gives
 * null, and the Language, Station and VoiceType navigations are left out, so only their id fields
 * survive a round trip.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class GptVoiceAssistantSettingAutoDTO
  {
      public Guid StationId { get; set; }

      public bool IsEnabled { get; set; }

      public int VoiceTypeId { get; set; }

      public int LanguageId { get; set; }

      /// <summary>
      /// Nullable to match the entity, so a setting with no recorded update keeps null rather than
      /// a default date.
      /// </summary>
      public DateTime? LastUpdated { get; set; }

      public string Prompt { get; set; }

      public string KnowledgeBase { get; set; }

      /// <summary>
      /// StopWords is a single string, copied whole; neither cast splits or trims it.
      /// </summary>
      public string StopWords { get; set; }

      public string ApiKey { get; set; }

      public string FolderId { get; set; }

      public DateTime DateCreated { get; set; }

      public static implicit operator GptVoiceAssistantSettingAutoDTO(GptVoiceAssistantSetting entity)
      {
          if (entity == null) return null;
          return new GptVoiceAssistantSettingAutoDTO
          {
              StationId = entity.StationId,
              IsEnabled = entity.IsEnabled,
              VoiceTypeId = entity.VoiceTypeId,
              LanguageId = entity.LanguageId,
              LastUpdated = entity.LastUpdated,
              Prompt = entity.Prompt,
              KnowledgeBase = entity.KnowledgeBase,
              StopWords = entity.StopWords,
              ApiKey = entity.ApiKey,
              FolderId = entity.FolderId,
              DateCreated = entity.DateCreated
          };
      }

      public static implicit operator GptVoiceAssistantSetting(GptVoiceAssistantSettingAutoDTO entity)
      {
          if (entity == null) return null;
          // Language, Station and VoiceType on the new entity stay null until other code sets
          // them.
          return new GptVoiceAssistantSetting
          {
              StationId = entity.StationId,
              IsEnabled = entity.IsEnabled,
              VoiceTypeId = entity.VoiceTypeId,
              LanguageId = entity.LanguageId,
              LastUpdated = entity.LastUpdated,
              Prompt = entity.Prompt,
              KnowledgeBase = entity.KnowledgeBase,
              StopWords = entity.StopWords,
              ApiKey = entity.ApiKey,
              FolderId = entity.FolderId,
              DateCreated = entity.DateCreated
          };
      }
  }
}
