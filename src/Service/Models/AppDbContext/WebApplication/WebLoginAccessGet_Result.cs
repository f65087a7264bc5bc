/*
 * Holds an ID, a ModuleName and a nullable IsAllowed flag.
 */
namespace Service.Models.AppDbContext
{
    public class WebLoginAccessGet_Result
    {
        public int? ID { get; set; }

        public string ModuleName { get; set; }

        public bool? IsAllowed { get; set; }

    }
}
