/*
 * Mirrors a reader photo row and converts implicitly to and from RdrReaderPhoto. Each direction
 * copies Id, DateCreated, ReaderId, IsDeleted and both photo byte arrays into a new object, and
 * maps null to null.
 */
namespace Service.Models.AppDbContext;

public class RdrReaderPhotoAutoDTO
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public int ReaderId { get; set; }

    public byte[]? Photo { get; set; }

    public bool? IsDeleted { get; set; }

    public byte[]? Photo2 { get; set; }

    public static implicit operator RdrReaderPhotoAutoDTO(RdrReaderPhoto entity)
    {
        if (entity == null)
        {
            return null;
        }
        // Arrays are reference types, so after conversion both objects point to the same Photo and
        // Photo2 arrays. Writing into the bytes of one object changes the other.
        return new RdrReaderPhotoAutoDTO()
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            ReaderId = entity.ReaderId,
            Photo = entity.Photo,
            IsDeleted = entity.IsDeleted,
            Photo2 = entity.Photo2
        };
    }

    public static implicit operator RdrReaderPhoto(RdrReaderPhotoAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }
        return new RdrReaderPhoto()
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            ReaderId = entity.ReaderId,
            Photo = entity.Photo,
            IsDeleted = entity.IsDeleted,
            Photo2 = entity.Photo2
        };
    }
}
