/*
 * Gives the reader and service counts for one Hourvalue.
 */
namespace Service.Models.AppDbContext;

public partial class LasKpiDailyReportByEmployeeGet_Result
{
    public int? Hourvalue { get; set; }

    public int? Readersperhourcount { get; set; }

    public int? Servicesperhourcount { get; set; }
}
