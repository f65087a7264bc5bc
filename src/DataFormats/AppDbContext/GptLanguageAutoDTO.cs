/*
 * Implicit casts copy Id, Name and Code between GptLanguage and this object, mapping null to null.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  public class GptLanguageAutoDTO
  {
      public int Id { get; set; }

      public string Name { get; set; }

      public string Code { get; set; }

      public static implicit operator GptLanguageAutoDTO(GptLanguage entity)
      {
          if (entity == null) return null;
          return new GptLanguageAutoDTO
          {
              Id = entity.Id,
              Name = entity.Name,
              Code = entity.Code
          };
      }

      public static implicit operator GptLanguage(GptLanguageAutoDTO entity)
      {
          if (entity == null) return null;
          // The new GptLanguage gets an empty GptVoiceAssistantSettings list from its constructor,
          // not the settings of the source.
          return new GptLanguage
          {
              Id = entity.Id,
              Name = entity.Name,
              Code = entity.Code
          };
      }
  }
}
