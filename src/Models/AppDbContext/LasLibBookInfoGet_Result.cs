/*
 * Gives a book's integer ID, name and code, and its library's Guid.
 */
namespace Service.Models.AppDbContext;

public partial class LasLibBookInfoGet_Result
{
    public int? ID { get; set; }

    public string BookName { get; set; }

    public string BookCode { get; set; }

    public Guid? LibraryID { get; set; }
}
