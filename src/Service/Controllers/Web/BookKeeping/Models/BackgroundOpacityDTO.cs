/*
 * Carries a background's id and nullable opacity value, along with the id of its library.
 */
namespace Service.Controllers.Web.BookKeeping.Models
{
    public class BackgroundOpacityDTO
    {
        public int? BackgroundID { get; set; }
        public double? Opacity { get; set; }
        public Guid? LibraryID { get; set; }
    }
}
