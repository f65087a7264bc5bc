/*
 * Names an event type and lists the MonEvent rows that belong to it.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public partial class MonEventType
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public virtual ICollection<MonEvent> MonEvents { get; set; } = new List<MonEvent>();
}
