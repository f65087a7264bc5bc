/*
 * Gives a service ID and name together with its Servedcount.
 */
namespace Service.Models.AppDbContext;

public partial class LasKpiReportByServicesGet_Result
{
    public int? Serviceid { get; set; }

    public string Servicename { get; set; }

    public int? Servedcount { get; set; }
}
