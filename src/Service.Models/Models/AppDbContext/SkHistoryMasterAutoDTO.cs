/*
 * Flat form of SkHistoryMaster with implicit conversions in both directions. Each builds a new
 * object from the seven scalar fields and returns null for a null source. The navigations to the
 * event type, badge and safekeeper are dropped.
 */
namespace Service.Models.AppDbContext;

public class SkHistoryMasterAutoDTO
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    /// <summary>
    /// Stays nullable to match the entity, so an entry without a cell number survives a round trip
    /// as null rather than zero.
    /// </summary>
    public int? CellNumber { get; set; }

    public Guid SafeKeeperId { get; set; }

    public int EventTypeId { get; set; }

    public int MasterRfidId { get; set; }

    public string MasterRfidFio { get; set; }

    public static implicit operator SkHistoryMasterAutoDTO(SkHistoryMaster entity)
    {
        if (entity == null)
        {
            return null;
        }
        return new SkHistoryMasterAutoDTO()
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            CellNumber = entity.CellNumber,
            SafeKeeperId = entity.SafeKeeperId,
            EventTypeId = entity.EventTypeId,
            MasterRfidId = entity.MasterRfidId,
            MasterRfidFio = entity.MasterRfidFio
        };
    }

    /// <summary>
    /// On the new SkHistoryMaster only MasterRfidId, SafeKeeperId and EventTypeId link it to other
    /// rows; its navigations stay unset.
    /// </summary>
    public static implicit operator SkHistoryMaster(SkHistoryMasterAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }
        return new SkHistoryMaster()
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            CellNumber = entity.CellNumber,
            SafeKeeperId = entity.SafeKeeperId,
            EventTypeId = entity.EventTypeId,
            MasterRfidId = entity.MasterRfidId,
            MasterRfidFio = entity.MasterRfidFio
        };
    }
}
