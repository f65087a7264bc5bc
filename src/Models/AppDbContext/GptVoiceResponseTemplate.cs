/*
 * Holds one question-and-answer entry tied to a library by LibraryId, with font size, font colour
 * and border colour settings. Its two collections start as empty lists, and
 * GptVoiceTemplateStations links the template to stations.
 */
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class GptVoiceResponseTemplate
{
    public int Id { get; set; }

    public Guid LibraryId { get; set; }

    public string QuestionText { get; set; }

    public string AnswerText { get; set; }

    /// <summary>
    /// IsActive is nullable, so code reading it has to handle null apart from false.
    /// </summary>
    public bool? IsActive { get; set; }

    public DateTime DateCreated { get; set; }

    public DateTime? DateUpdated { get; set; }

    public virtual LibLibrary Library { get; set; }

    public virtual ICollection<GptVoiceInteraction> GptVoiceInteractions { get; set; } = new List<GptVoiceInteraction>();

    public virtual ICollection<GptVoiceTemplateStation> GptVoiceTemplateStations { get; set; } = new List<GptVoiceTemplateStation>();

    public int FontSize { get; set; }

    public string FontColor { get; set; }

    public string BorderColor { get; set; }
}
