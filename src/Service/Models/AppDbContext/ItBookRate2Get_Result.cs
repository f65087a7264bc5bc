/*
 * Pairs a decimal rating with an integer rating count, both nullable.
 */
namespace Service.Models.AppDbContext;

public partial class ItBookRate2Get_Result
{
    public decimal? BookRate { get; set; }

    public int? BookRateCount { get; set; }
}
