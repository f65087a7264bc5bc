/*
 * Wraps one nullable integer, Newid, and nothing else.
 */
namespace Service.Models.AppDbContext
{
    public class WebAcsAntennaModify_Result
    {
        public int? Newid { get; set; }

    }
}
