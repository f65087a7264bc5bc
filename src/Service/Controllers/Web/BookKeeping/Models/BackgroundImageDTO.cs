/*
 * Carries a background's id, its image as an array of nullable integers, and the id of its
 * library.
 */
namespace Service.Controllers.Web.BookKeeping.Models
{
    public class BackgroundImageDTO
    {
        public int? BackgroundID { get; set; }
        public int?[] BackgroundImage { get; set; }
        public Guid? LibraryID { get; set; }
    }
}
