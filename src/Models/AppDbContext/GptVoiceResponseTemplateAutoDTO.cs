/*
 * Flat copy of the ten scalar properties of a GptVoiceResponseTemplate, with implicit conversions
 * each way that return null for null input. The Library reference and both collections are left
 * out, so a round trip from entity to DTO and back yields a template with empty interaction and
 * station lists and no Library object, even if the original had them.
 */
using System;

namespace Service.Models.AppDbContext;

public class GptVoiceResponseTemplateAutoDTO
{
    public int Id { get; set; }

    public Guid LibraryId { get; set; }

    public string QuestionText { get; set; }

    public string AnswerText { get; set; }

    public bool? IsActive { get; set; }

    public DateTime DateCreated { get; set; }

    public DateTime? DateUpdated { get; set; }

    public int FontSize { get; set; }

    public string FontColor { get; set; }

    public string BorderColor { get; set; }

    /// <summary>
    /// Copies every scalar as it is, including the nullable IsActive and DateUpdated, so null stays
    /// null rather than becoming false or a default date.
    /// </summary>
    public static implicit operator GptVoiceResponseTemplateAutoDTO(GptVoiceResponseTemplate entity)
    {
        if (entity == null)
            return null;

        return new GptVoiceResponseTemplateAutoDTO
        {
            Id = entity.Id,
            LibraryId = entity.LibraryId,
            QuestionText = entity.QuestionText,
            AnswerText = entity.AnswerText,
            IsActive = entity.IsActive,
            DateCreated = entity.DateCreated,
            DateUpdated = entity.DateUpdated,
            FontSize = entity.FontSize,
            FontColor = entity.FontColor,
            BorderColor = entity.BorderColor
        };
    }

    public static implicit operator GptVoiceResponseTemplate(GptVoiceResponseTemplateAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new GptVoiceResponseTemplate
        {
            Id = entity.Id,
            LibraryId = entity.LibraryId,
            QuestionText = entity.QuestionText,
            AnswerText = entity.AnswerText,
            IsActive = entity.IsActive,
            DateCreated = entity.DateCreated,
            DateUpdated = entity.DateUpdated,
            FontSize = entity.FontSize,
            FontColor = entity.FontColor,
            BorderColor = entity.BorderColor
        };
    }
}
