/*
 * Wraps a single nullable integer, PNewId, with no other members.
 */
namespace Service.Models.AppDbContext
{
    public class WebLibReaderModify_Result
    {
        public int? PNewId { get; set; }

    }
}
