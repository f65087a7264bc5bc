/*
 * Wraps a single nullable integer identifier; null means no value was supplied.
 */
namespace Service.Models.AppDbContext;

public partial class FdDeviceModify_Result
{
    public int? NewId { get; set; }
}
