/*
 * Scalar copy of a cell history row, with implicit conversions to and from SkHistory. Both
 * directions create a new object, copy the seven stored fields and map null to null. The EventType
 * and SafeKeeper navigations are not carried.
 */
namespace Service.Models.AppDbContext;

public class SkHistoryAutoDTO
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public int CellNumber { get; set; }

    public Guid SafeKeeperId { get; set; }

    public int EventTypeId { get; set; }

    public string? ReaderRfid { get; set; }

    public string? ReaderFio { get; set; }

    public static implicit operator SkHistoryAutoDTO(SkHistory entity)
    {
        if (entity == null)
        {
            return null;
        }
        return new SkHistoryAutoDTO()
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            CellNumber = entity.CellNumber,
            SafeKeeperId = entity.SafeKeeperId,
            EventTypeId = entity.EventTypeId,
            ReaderRfid = entity.ReaderRfid,
            ReaderFio = entity.ReaderFio
        };
    }

    /// <summary>
    /// The new SkHistory receives only the foreign key values. EventType and SafeKeeper stay null
    /// until something assigns or loads them, even though they are declared with null!.
    /// </summary>
    public static implicit operator SkHistory(SkHistoryAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }
        return new SkHistory()
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            CellNumber = entity.CellNumber,
            SafeKeeperId = entity.SafeKeeperId,
            EventTypeId = entity.EventTypeId,
            ReaderRfid = entity.ReaderRfid,
            ReaderFio = entity.ReaderFio
        };
    }
}
