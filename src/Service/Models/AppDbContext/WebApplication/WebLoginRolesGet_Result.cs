/*
 * Pairs a nullable integer ID with a Name and has no logic.
 */
namespace Service.Models.AppDbContext
{
    public class WebLoginRolesGet_Result
    {
        public int? ID { get; set; }

        public string Name { get; set; }

    }
}
