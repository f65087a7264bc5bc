/*
 * Returns one nullable integer NewId; null means no identifier is set.
 */
namespace Service.Models.AppDbContext;

public partial class ItStoragePutThings_Result
{
    public int? NewId { get; set; }
}
