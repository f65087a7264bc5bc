/*
 * Wraps one nullable integer, Newid, and has no behaviour.
 */
namespace Service.Models.AppDbContext
{
    public class WebAcsEntranceModify_Result
    {
        public int? Newid { get; set; }

    }
}
