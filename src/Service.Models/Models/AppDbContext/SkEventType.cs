/*
 * Lookup row for an event type, referenced from both kinds of cell history. Its two collections
 * start as empty lists rather than null.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

/// <summary>
/// Тип события
/// </summary>
public class SkEventType
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<SkHistory> SkHistories { get; set; } = new List<SkHistory>();

    public virtual ICollection<SkHistoryMaster> SkHistoryMasters { get; set; } = new List<SkHistoryMaster>();
}
