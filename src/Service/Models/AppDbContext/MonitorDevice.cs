/*
 * Plain device record keyed by DeviceId, holding a creation time, a library id and optional Name,
 * TypeId and LastId.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonitorDevice
{
    public Guid DeviceId { get; set; }

    public DateTime DateCreated { get; set; }

    public string? Name { get; set; }

    public int? TypeId { get; set; }

    public int? LastId { get; set; }

    public Guid LibraryId { get; set; }
}
