/*
 * Links a login, an optional reader and a service to a creation time; LoginId and ServiceId are
 * required ints, while ReaderId may be null.
 */
using System;

namespace Service.Models.AppDbContext;

public class KpiServiceHistory
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public int LoginId { get; set; }

    public int? ReaderId { get; set; }

    public int ServiceId { get; set; }

    public virtual AuthLogin Login { get; set; }

    public virtual RdrReader Reader { get; set; }

    public virtual KpiService Service { get; set; }
}
