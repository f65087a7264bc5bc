/*
 * Holds a nullable ID with a Name and a Code string.
 */
namespace Service.Models.AppDbContext
{
    public class WebGptGetLanguages_Result
    {
        public int? ID { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

    }
}
