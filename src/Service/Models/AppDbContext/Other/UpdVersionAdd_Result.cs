/*
 * Wraps a single nullable integer, Newid, with no other members.
 */
namespace Service.Models.AppDbContext
{
    public class UpdVersionAdd_Result
    {
        public int? Newid { get; set; }

    }
}
