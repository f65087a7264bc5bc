/*
 * Carries a shelf's id and name, and the id of the case it belongs to.
 */
namespace Service.Controllers.Web.BookKeeping.Models
{
    public class ShelfDTO
    {
        public int? ShelfID { get; set; }
        public string ShelfName { get; set; }
        public int? CaseID { get; set; }
    }
}
