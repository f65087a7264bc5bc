/*
 * Defines a zone that ties one entrance and one direction type to a set of reader antennas, plus a
 * flat copy type. Its implicit conversions copy the id, name and both foreign-key ids in each
 * direction, and map null to null.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class AcsZone
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int EntranceId { get; set; }

    public int DirectionTypeId { get; set; }

    public virtual AcsDirectionType DirectionType { get; set; } = null!;
    public virtual AcsEntrance Entrance { get; set; } = null!;

    public virtual ICollection<AcsReaderAntenna> AcsReaderAntennas { get; set; } = [];
}

public class AcsZoneAutoDTO
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int EntranceId { get; set; }

    public int DirectionTypeId { get; set; }

    /// <summary>
    /// Navigation properties are not copied, so the result carries related records only as ids.
    /// </summary>
    public static implicit operator AcsZoneAutoDTO(AcsZone entity) => entity is null
        ? null!
        : new AcsZoneAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            EntranceId = entity.EntranceId,
            DirectionTypeId = entity.DirectionTypeId,
        };

    /// <summary>
    /// The rebuilt zone has null Entrance and DirectionType and an empty antenna collection.
    /// </summary>
    public static implicit operator AcsZone(AcsZoneAutoDTO entity) => entity is null
        ? null!
        : new AcsZone
        {
            Id = entity.Id,
            Name = entity.Name,
            EntranceId = entity.EntranceId,
            DirectionTypeId = entity.DirectionTypeId,
        };
}
