/*
 * Copies the six scalar fields of a KpiService to and from this flat form by implicit conversion,
 * giving null for null. The Library and Type references and the history list are not copied, and
 * IsDeleted is carried as it is, so a service flagged as deleted converts like any other.
 */
using System;

namespace Service.Models.AppDbContext;

public class KpiServiceAutoDTO
{
    public int Id { get; set; }

    public string Name { get; set; }

    public bool? IsAuthRequired { get; set; }

    public int? TypeId { get; set; }

    public bool IsDeleted { get; set; }

    public Guid LibraryId { get; set; }

    public static implicit operator KpiServiceAutoDTO(KpiService entity)
    {
        if (entity == null)
            return null;

        return new KpiServiceAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            IsAuthRequired = entity.IsAuthRequired,
            TypeId = entity.TypeId,
            IsDeleted = entity.IsDeleted,
            LibraryId = entity.LibraryId
        };
    }

    /// <summary>
    /// The rebuilt KpiService has an empty KpiServiceHistories list.
    /// </summary>
    public static implicit operator KpiService(KpiServiceAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new KpiService
        {
            Id = entity.Id,
            Name = entity.Name,
            IsAuthRequired = entity.IsAuthRequired,
            TypeId = entity.TypeId,
            IsDeleted = entity.IsDeleted,
            LibraryId = entity.LibraryId
        };
    }
}
