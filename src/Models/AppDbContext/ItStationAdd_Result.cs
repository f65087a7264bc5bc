/*
 * Returns one nullable Guid identifier; null is distinct from Guid.Empty.
 */
namespace Service.Models.AppDbContext;

public partial class ItStationAdd_Result
{
    public Guid? NewId { get; set; }
}
