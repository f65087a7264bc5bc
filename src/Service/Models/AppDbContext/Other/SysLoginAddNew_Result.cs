/*
 * Wraps a single nullable integer, Newid, with no other members or logic.
 */
namespace Service.Models.AppDbContext
{
    public class SysLoginAddNew_Result
    {
        public int? Newid { get; set; }

    }
}
