/*
 * Pairs a nullable integer ID with a Name and has no logic.
 */
namespace Service.Models.AppDbContext
{
    public class WebAcsDirectionTypesGet_Result
    {
        public int? ID { get; set; }

        public string Name { get; set; }

    }
}
