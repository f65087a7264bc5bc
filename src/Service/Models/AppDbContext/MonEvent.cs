/*
 * Defines a monitoring event with an optional Name, an integer IsSingleEvent value and its
 * MonEventType, reached through EventTypeId. It also lists the station event history rows that
 * refer to it.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public partial class MonEvent
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int EventTypeId { get; set; }

    public int IsSingleEvent { get; set; }

    public virtual MonEventType EventType { get; set; } = null!;

    public virtual ICollection<MonStationsEventHistory> MonStationsEventHistories { get; set; } = new List<MonStationsEventHistory>();
}
