/*
 * Flat copy of MonBookShelvesStat without its Book and Station links, with implicit conversions in
 * both directions that copy the scalar values into a new object and map null to null.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonBookShelvesStatAutoDTO
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public Guid StationId { get; set; }

    public int BookId { get; set; }

    public bool? IsOnline { get; set; }

    public int CountTakes { get; set; }
    public static implicit operator MonBookShelvesStatAutoDTO(MonBookShelvesStat entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonBookShelvesStatAutoDTO
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            StationId = entity.StationId,
            BookId = entity.BookId,
            IsOnline = entity.IsOnline,
            CountTakes = entity.CountTakes,
        };
    }


    /// <summary>
    /// On the entity built here, Book and Station are null because their null! initializers assign
    /// null. Only the BookId and StationId keys identify the related rows after conversion.
    /// </summary>
    public static implicit operator MonBookShelvesStat(MonBookShelvesStatAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonBookShelvesStat
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            StationId = entity.StationId,
            BookId = entity.BookId,
            IsOnline = entity.IsOnline,
            CountTakes = entity.CountTakes,
        };
    }
}
