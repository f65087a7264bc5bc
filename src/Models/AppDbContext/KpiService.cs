/*
 * Describes a service that belongs to a library, with an optional type link, an optional auth
 * flag, an IsDeleted flag and a list of history entries that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class KpiService
{
    public int Id { get; set; }

    public string Name { get; set; }

    public bool? IsAuthRequired { get; set; }

    public int? TypeId { get; set; }

    public bool IsDeleted { get; set; }

    public Guid LibraryId { get; set; }

    public virtual LibLibrary Library { get; set; }

    public virtual KpiServicesType Type { get; set; }

    public virtual ICollection<KpiServiceHistory> KpiServiceHistories { get; set; } = new List<KpiServiceHistory>();
}
