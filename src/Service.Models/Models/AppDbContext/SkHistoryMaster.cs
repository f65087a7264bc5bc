/*
 * One logged event for a staff cell, keyed to a safekeeper, an event type and an SkMastersRfid
 * badge record. Unlike SkHistory, the cell number may be null and the MasterRfidFio string is
 * required.
 */
using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// История действий с сотрудническими ячейками
/// </summary>
public class SkHistoryMaster
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public int? CellNumber { get; set; }

    public Guid SafeKeeperId { get; set; }

    public int EventTypeId { get; set; }

    public int MasterRfidId { get; set; }

    public string MasterRfidFio { get; set; } = null!;

    public virtual SkEventType EventType { get; set; } = null!;

    public virtual SkMastersRfid MasterRfid { get; set; } = null!;

    public virtual SkSafekeeper SafeKeeper { get; set; } = null!;
}
