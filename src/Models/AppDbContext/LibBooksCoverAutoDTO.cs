/*
 * Converts BookId and Cover between LibBooksCover and this flat form, returning null for null.
 */
namespace Service.Models.AppDbContext;

public class LibBooksCoverAutoDTO
{
    public int BookId { get; set; }

    public byte[] Cover { get; set; }

    /// <summary>
    /// Cover is assigned, not cloned, so both objects share one byte array, and a write into it
    /// through one shows through the other.
    /// </summary>
    public static implicit operator LibBooksCoverAutoDTO(LibBooksCover entity)
    {
        if (entity == null)
            return null;

        return new LibBooksCoverAutoDTO
        {
            BookId = entity.BookId,
            Cover = entity.Cover
        };
    }

    public static implicit operator LibBooksCover(LibBooksCoverAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new LibBooksCover
        {
            BookId = entity.BookId,
            Cover = entity.Cover
        };
    }
}
