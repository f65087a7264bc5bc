/*
 * Describes a monitored device by its type, owning library, two optional configuration strings and
 * last update time. It links to its LibLibrary, its MonDeviceType and the MonDeviceDatum rows that
 * belong to it.
 */
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public partial class MonDevice
{
    public Guid Id { get; set; }

    public DateTime DateCreated { get; set; }

    public string? Name { get; set; }

    public int TypeId { get; set; }

    public DateTime? LastUpdate { get; set; }

    public string? Cfg { get; set; }

    public string? Cfg2 { get; set; }

    public Guid LibraryId { get; set; }

    public virtual LibLibrary Library { get; set; } = null!;

    public virtual ICollection<MonDeviceDatum> MonDeviceData { get; set; } = new List<MonDeviceDatum>();

    public virtual MonDeviceType Type { get; set; } = null!;
}
