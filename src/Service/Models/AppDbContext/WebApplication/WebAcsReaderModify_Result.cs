/*
 * Wraps a single nullable integer, Newid, and has no logic.
 */
namespace Service.Models.AppDbContext
{
    public class WebAcsReaderModify_Result
    {
        public int? Newid { get; set; }

    }
}
