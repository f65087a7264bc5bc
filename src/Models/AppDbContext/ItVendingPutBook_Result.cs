/*
 * Returns one nullable integer NewId; null is distinct from zero.
 */
namespace Service.Models.AppDbContext;

public partial class ItVendingPutBook_Result
{
    public int? NewId { get; set; }
}
