/*
 * Flat copy of a reader record with implicit conversions from RdrReader and back, so either type
 * can be assigned where the other is expected. Each conversion builds a new object and copies the
 * same twelve scalar fields one by one. A null source yields null rather than throwing.
 */
namespace Service.Models.AppDbContext;

public class RdrReaderAutoDTO
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public string Name { get; set; }

    public string? AbisCode { get; set; }

    public string? RfidCode { get; set; }

    public string? SerialNumber { get; set; }

    public string? Email { get; set; }

    public int? LangId { get; set; }

    public int? FontsizeId { get; set; }

    public bool? IsRfidCodeValid { get; set; }

    public Guid? OwnerId { get; set; }

    public string? Comment { get; set; }

    /// <summary>
    /// Strings are assigned by reference, but they are immutable, so neither object can change the
    /// other's values afterwards.
    /// </summary>
    public static implicit operator RdrReaderAutoDTO(RdrReader entity)
    {
        if (entity == null)
        {
            return null;
        }
        return new RdrReaderAutoDTO()
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            Name = entity.Name,
            AbisCode = entity.AbisCode,
            RfidCode = entity.RfidCode,
            SerialNumber = entity.SerialNumber,
            Email = entity.Email,
            LangId = entity.LangId,
            FontsizeId = entity.FontsizeId,
            IsRfidCodeValid = entity.IsRfidCodeValid,
            OwnerId = entity.OwnerId,
            Comment = entity.Comment
        };
    }

    /// <summary>
    /// Produces a new RdrReader rather than one read from storage. Any RdrReader member outside
    /// these twelve keeps whatever its initializer or type default gives it.
    /// </summary>
    public static implicit operator RdrReader(RdrReaderAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }
        return new RdrReader()
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            Name = entity.Name,
            AbisCode = entity.AbisCode,
            RfidCode = entity.RfidCode,
            SerialNumber = entity.SerialNumber,
            Email = entity.Email,
            LangId = entity.LangId,
            FontsizeId = entity.FontsizeId,
            IsRfidCodeValid = entity.IsRfidCodeValid,
            OwnerId = entity.OwnerId,
            Comment = entity.Comment
        };
    }
}
