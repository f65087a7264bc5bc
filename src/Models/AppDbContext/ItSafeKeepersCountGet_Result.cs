/*
 * Carries a single nullable count; null means no value, which is distinct from zero.
 */
namespace Service.Models.AppDbContext;

public partial class ItSafeKeepersCountGet_Result
{
    public int? Count { get; set; }
}
