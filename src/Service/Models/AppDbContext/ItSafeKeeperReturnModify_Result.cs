/*
 * Wraps one nullable integer identifier, NewId, and nothing else.
 */
namespace Service.Models.AppDbContext;

public partial class ItSafeKeeperReturnModify_Result
{
    public int? NewId { get; set; }
}
