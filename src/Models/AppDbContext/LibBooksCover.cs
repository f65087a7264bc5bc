/*
 * Holds a book's cover as a byte array keyed by BookId, with a reference back to the book.
 */
namespace Service.Models.AppDbContext;

public class LibBooksCover
{
    public int BookId { get; set; }

    public byte[] Cover { get; set; }

    public virtual LibBook Book { get; set; }
}
