/*
 * Pairs a nullable LoginID with EployeeName text and has no behaviour.
 */
namespace Service.Models.AppDbContext
{
    public class WebKpiEployeesGet_Result
    {
        public int? LoginID { get; set; }

        public string EployeeName { get; set; }

    }
}
