/*
 * Link row tying a banner, by BannerId, to a station and an owner by their Guid keys. It carries a
 * creation date and navigation references to all three.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonStationsBannersTask
{
    public int BannerId { get; set; }

    public Guid StationId { get; set; }

    public DateTime DateCreated { get; set; }

    public Guid OwnerId { get; set; }

    public virtual MonStationsBanner Banner { get; set; } = null!;

    public virtual Owner Owner { get; set; } = null!;

    public virtual MonStation Station { get; set; } = null!;
}
