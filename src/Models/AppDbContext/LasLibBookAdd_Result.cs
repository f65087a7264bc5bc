/*
 * Returns one nullable integer BookID; null is distinct from zero.
 */
namespace Service.Models.AppDbContext;

public partial class LasLibBookAdd_Result
{
    public int? BookID { get; set; }
}
