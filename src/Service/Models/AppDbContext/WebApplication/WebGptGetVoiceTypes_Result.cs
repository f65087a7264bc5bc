/*
 * Holds a type's ID, name, code and language ID, a Gender string and a nullable IsDefault flag.
 */
namespace Service.Models.AppDbContext
{
    public class WebGptGetVoiceTypes_Result
    {
        public int? ID { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public int? LanguageID { get; set; }

        public string Gender { get; set; }

        public bool? IsDefault { get; set; }

    }
}
