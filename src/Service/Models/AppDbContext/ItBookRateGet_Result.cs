/*
 * Holds a single nullable rating typed as double, unlike the decimal rating record.
 */
namespace Service.Models.AppDbContext;

public partial class ItBookRateGet_Result
{
    public double? BookRate { get; set; }
}
