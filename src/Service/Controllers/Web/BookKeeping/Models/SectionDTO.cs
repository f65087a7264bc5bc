/*
 * Carries a section's id and name, along with the id of its library.
 */
namespace Service.Controllers.Web.BookKeeping.Models
{
    public class SectionDTO
    {
        public int? SectionID { get; set; }
        public string SectionName { get; set; }
        public Guid? LibraryID { get; set; }
    }
}
