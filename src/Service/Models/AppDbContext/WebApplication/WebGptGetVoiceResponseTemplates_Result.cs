/*
 * A plain data holder for one template: ID, library Guid, question and answer text, active flag,
 * font size and colors, and creation and update dates.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebGptGetVoiceResponseTemplates_Result
    {
        public int? ID { get; set; }

        public Guid? LibraryID { get; set; }

        public string QuestionText { get; set; }

        public string AnswerText { get; set; }

        public bool? IsActive { get; set; }

        public int? FontSize { get; set; }

        /// <summary>
        /// Colors are kept as text and are not parsed or checked here.
        /// </summary>
        public string FontColor { get; set; }

        public string BorderColor { get; set; }

        public DateTime? DateCreated { get; set; }

        public DateTime? DateUpdated { get; set; }

    }
}
