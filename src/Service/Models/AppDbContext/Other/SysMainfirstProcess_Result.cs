/*
 * Wraps a single nullable integer, LoginID, and carries no behaviour.
 */
namespace Service.Models.AppDbContext
{
    public class SysMainfirstProcess_Result
    {
        public int? LoginID { get; set; }

    }
}
