/*
 * Holds a template: integer id, question and answer text, plus display settings of font size and
 * font and border color strings.
 */
namespace Service.Models.AppDbContext;

public partial class ItGptGetActiveTemplatesForStation_Result
{
    public int? ID { get; set; }

    public string? QuestionText { get; set; }

    public string? AnswerText { get; set; }

    public int? FontSize { get; set; }

    public string? FontColor { get; set; }

    public string? BorderColor { get; set; }
}
