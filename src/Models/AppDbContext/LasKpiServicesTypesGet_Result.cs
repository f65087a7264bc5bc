/*
 * Pairs a service type ID with its name, with nullable warnings disabled.
 */
#nullable disable
namespace Service.Models.AppDbContext;

public partial class LasKpiServicesTypesGet_Result
{
    public int? Id { get; set; }

    public string Name { get; set; }
}
