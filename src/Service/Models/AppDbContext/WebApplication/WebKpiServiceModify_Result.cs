/*
 * Wraps a single nullable integer, NewId, and nothing else.
 */
namespace Service.Models.AppDbContext
{
    public class WebKpiServiceModify_Result
    {
        public int? NewId { get; set; }

    }
}
