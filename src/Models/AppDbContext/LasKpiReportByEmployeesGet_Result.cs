/*
 * Gives one employee name with counts of services applied and of readers.
 */
namespace Service.Models.AppDbContext;

public partial class LasKpiReportByEmployeesGet_Result
{
    public string Employeename { get; set; }

    public int? Servicesappliedcount { get; set; }

    public int? Readerscount { get; set; }
}
