/*
 * Pairs question text with a nullable 64-bit RequestCount and nothing else.
 */
namespace Service.Models.AppDbContext
{
    public class WebGptGetTopQueries_Result
    {
        public string QuestionText { get; set; }

        public long? RequestCount { get; set; }

    }
}
