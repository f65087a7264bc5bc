/*
 * Holds a type's ID and Name, plus a nullable PortsCount, with no logic.
 */
namespace Service.Models.AppDbContext
{
    public class WebAcsReadersTypesGet_Result
    {
        public int? ID { get; set; }

        public string Name { get; set; }

        public int? PortsCount { get; set; }

    }
}
