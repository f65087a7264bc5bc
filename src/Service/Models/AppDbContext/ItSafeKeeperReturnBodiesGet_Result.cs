/*
 * Links a return id to one book's code and name.
 */
namespace Service.Models.AppDbContext;

public partial class ItSafeKeeperReturnBodiesGet_Result
{
    public int? ReturnID { get; set; }

    public string? BookCode { get; set; }

    public string? BookName { get; set; }
}
