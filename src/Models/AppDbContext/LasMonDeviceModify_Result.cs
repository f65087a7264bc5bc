/*
 * Returns NewID as a nullable Guid; null differs from Guid.Empty.
 */
namespace Service.Models.AppDbContext;

public partial class LasMonDeviceModify_Result
{
    public Guid? NewID { get; set; }
}
