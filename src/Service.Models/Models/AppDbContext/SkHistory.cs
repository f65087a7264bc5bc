/*
 * One logged event for a cell: the cell number, the safekeeper and the event type it refers to by
 * id, plus optional ReaderRfid and ReaderFio strings stored directly on the row.
 */
using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// История действий с читательскими ячейками
/// </summary>
public class SkHistory
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public int CellNumber { get; set; }

    public Guid SafeKeeperId { get; set; }

    public int EventTypeId { get; set; }

    public string? ReaderRfid { get; set; }

    public string? ReaderFio { get; set; }

    public virtual SkEventType EventType { get; set; } = null!;

    public virtual SkSafekeeper SafeKeeper { get; set; } = null!;
}
