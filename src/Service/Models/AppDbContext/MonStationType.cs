/*
 * Holds a station type with an integer Id, a Name and the MonStation objects linked to it.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public partial class MonStationType
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<MonStation> MonStations { get; set; } = new List<MonStation>();
}
