/*
 * Moves the six scalar fields of a LibBookUserRating between the entity and this flat form through
 * implicit conversions, with null giving null.
 */
using System;

namespace Service.Models.AppDbContext;

public class LibBookUserRatingAutoDTO
{
    public int Id { get; set; }

    public int BookId { get; set; }

    public int ReaderId { get; set; }

    public int? Rate { get; set; }

    public int? VolumeComplete { get; set; }

    public DateTime DateCreated { get; set; }

    /// <summary>
    /// Rate and VolumeComplete are copied as nullable values, so an entry with no rate keeps Rate
    /// null instead of 0.
    /// </summary>
    public static implicit operator LibBookUserRatingAutoDTO(LibBookUserRating entity)
    {
        if (entity == null)
            return null;

        return new LibBookUserRatingAutoDTO
        {
            Id = entity.Id,
            BookId = entity.BookId,
            ReaderId = entity.ReaderId,
            Rate = entity.Rate,
            VolumeComplete = entity.VolumeComplete,
            DateCreated = entity.DateCreated
        };
    }

    /// <summary>
    /// The new entity has null Book and Reader references; only BookId and ReaderId identify them.
    /// </summary>
    public static implicit operator LibBookUserRating(LibBookUserRatingAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new LibBookUserRating
        {
            Id = entity.Id,
            BookId = entity.BookId,
            ReaderId = entity.ReaderId,
            Rate = entity.Rate,
            VolumeComplete = entity.VolumeComplete,
            DateCreated = entity.DateCreated
        };
    }
}
