/*
 * Flat copy of the thirteen scalar fields of LibLibrary, with implicit conversions each way that
 * return null for null and otherwise build a new object. Neither the fifteen collections nor the
 * Owner reference are copied, so a library converted to a DTO and back has empty collections and a
 * null Owner while keeping its OwnerId.
 */
using System;

namespace Service.Models.AppDbContext;

public class LibLibraryAutoDTO
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Fullname { get; set; }

    public string Manager { get; set; }

    public string Phone { get; set; }

    public string Address { get; set; }

    public DateTime DateCreated { get; set; }

    public int TagServiceCount { get; set; }

    public string TagServiceCountHash { get; set; }

    public Guid OwnerId { get; set; }

    public int Ts { get; set; }

    public int? FirmId { get; set; }

    public string Comment { get; set; }

    /// <summary>
    /// TagServiceCount and TagServiceCountHash are copied side by side without recomputation, so
    /// the DTO shows exactly the pair the entity held.
    /// </summary>
    public static implicit operator LibLibraryAutoDTO(LibLibrary entity)
    {
        if (entity == null)
            return null;

        return new LibLibraryAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            Fullname = entity.Fullname,
            Manager = entity.Manager,
            Phone = entity.Phone,
            Address = entity.Address,
            DateCreated = entity.DateCreated,
            TagServiceCount = entity.TagServiceCount,
            TagServiceCountHash = entity.TagServiceCountHash,
            OwnerId = entity.OwnerId,
            Ts = entity.Ts,
            FirmId = entity.FirmId,
            Comment = entity.Comment
        };
    }

    /// <summary>
    /// Because the rebuilt LibLibrary has empty collections, code reading its books, stations or
    /// other lists gets none of the original's items.
    /// </summary>
    public static implicit operator LibLibrary(LibLibraryAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new LibLibrary
        {
            Id = entity.Id,
            Name = entity.Name,
            Fullname = entity.Fullname,
            Manager = entity.Manager,
            Phone = entity.Phone,
            Address = entity.Address,
            DateCreated = entity.DateCreated,
            TagServiceCount = entity.TagServiceCount,
            TagServiceCountHash = entity.TagServiceCountHash,
            OwnerId = entity.OwnerId,
            Ts = entity.Ts,
            FirmId = entity.FirmId,
            Comment = entity.Comment
        };
    }
}
