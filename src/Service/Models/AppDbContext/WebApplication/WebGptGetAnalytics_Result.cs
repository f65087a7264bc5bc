/*
 * A plain data holder for one row: station Guid and name, request type, question and answer text,
 * request count, average duration and date.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebGptGetAnalytics_Result
    {
        public Guid? StationID { get; set; }

        public string StationName { get; set; }

        public string RequestType { get; set; }

        public string QuestionText { get; set; }

        public string AnswerText { get; set; }

        public long? RequestCount { get; set; }

        public decimal? AvgSessionDuration { get; set; }

        public DateTime? DateCreated { get; set; }

    }
}
