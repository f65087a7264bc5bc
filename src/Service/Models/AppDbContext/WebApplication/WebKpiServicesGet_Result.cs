/*
 * Holds a service ID and name, a nullable IsAuthRequired flag, and a type ID with its name.
 */
namespace Service.Models.AppDbContext
{
    public class WebKpiServicesGet_Result
    {
        public int? ServiceID { get; set; }

        public string ServiceName { get; set; }

        public bool? IsAuthRequired { get; set; }

        public int? TypeID { get; set; }

        public string TypeName { get; set; }

    }
}
