/*
 * Holds one book entry with its code, name, authors, description and raw cover bytes; every member
 * is nullable.
 */
namespace Service.Models.AppDbContext;

public partial class ItSpecialBooksGet_Result
{
    public int? ID { get; set; }

    public string? BookCode { get; set; }

    public string? BookName { get; set; }

    public string? AuthorsName { get; set; }

    public string? Description { get; set; }

    public byte[]? Cover { get; set; }
}
