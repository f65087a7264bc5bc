/*
 * Wraps one nullable integer, Newid, and defines nothing else.
 */
namespace Service.Models.AppDbContext
{
    public class WebAcsZoneModify_Result
    {
        public int? Newid { get; set; }

    }
}
