/*
 * Carries an environment's id, color id and coordinates string, along with the id of its library.
 */
namespace Service.Controllers.Web.BookKeeping.Models
{
    public class EnvironmentDTO
    {
        public int? EnvironmentID { get; set; }
        public int? ColorID { get; set; }
        public string Coordinates { get; set; }
        public Guid? LibraryID { get; set; }
    }
}
