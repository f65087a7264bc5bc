/*
 * Carries a case's id, name and coordinates string, and links the case to a section and a library.
 */
namespace Service.Controllers.Web.BookKeeping.Models
{
    public class CaseDTO
    {
        public int? CaseID { get; set; }
        public string CaseName { get; set; }
        public string Coordinates { get; set; }
        public int? SectionID { get; set; }
        public Guid? LibraryID { get; set; }
    }
}
