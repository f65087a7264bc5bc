/*
 * Links an entry Id to a book's Bookid, name and code, with a Rate, a Volumecomplete flag and a
 * creation date.
 */
namespace Service.Models.AppDbContext;

public partial class LasBooksGet_Result
{
    public Guid? Id { get; set; }

    public Guid? Bookid { get; set; }

    public string Bookname { get; set; }

    public string Bookcode { get; set; }

    public int? Rate { get; set; }

    public bool? Volumecomplete { get; set; }

    public DateTime? Datecreated { get; set; }
}
