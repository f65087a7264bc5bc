/*
 * Plain gate record with an Id, a LibraryId, and optional Name, Ip, Port, TypeId and LastUpdate,
 * and no navigation links.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonitorGate
{
    public Guid Id { get; set; }

    public string? Name { get; set; }

    public string? Ip { get; set; }

    public int? Port { get; set; }

    public int? TypeId { get; set; }

    public DateTime? LastUpdate { get; set; }

    public Guid LibraryId { get; set; }
}
