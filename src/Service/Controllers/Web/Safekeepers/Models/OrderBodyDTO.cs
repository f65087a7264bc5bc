/*
 * Plain settable properties for one order body; both IDs are nullable ints, so either may be left
 * unset.
 */
namespace Service.Controllers.Web.Safekeepers.Models;

public class OrderBodyDTO
{
    public int? ID { get; set; }
    public int? OrderID { get; set; }
    public string BookRfid { get; set; }
    public string BookInfo { get; set; }
}
