/*
 * Stores a take count for one station and one book, with its creation time and an optional online
 * flag, and links to the LibBook and MonStation rows through BookId and StationId.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonBookShelvesStat
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public Guid StationId { get; set; }

    public int BookId { get; set; }

    public bool? IsOnline { get; set; }

    public int CountTakes { get; set; }

    public virtual LibBook Book { get; set; } = null!;

    public virtual MonStation Station { get; set; } = null!;
}
