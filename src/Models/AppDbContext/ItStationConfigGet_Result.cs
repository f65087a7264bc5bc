/*
 * Wraps one nullable Config string; no format is checked here.
 */
namespace Service.Models.AppDbContext;

public partial class ItStationConfigGet_Result
{
    public string? Config { get; set; }
}
