/*
 * Pairs a nullable integer ID with ColorHTML text and has no logic.
 */
namespace Service.Models.AppDbContext
{
    public class WebColorsGet_Result
    {
        public int? ID { get; set; }

        public string ColorHTML { get; set; }

    }
}
