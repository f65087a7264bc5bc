/*
 * Returns NewID as a nullable long, which is wider than the int IDs used elsewhere.
 */
namespace Service.Models.AppDbContext;

public partial class LasLogWebLogAddUpdate_Result
{
    public long? NewID { get; set; }
}
