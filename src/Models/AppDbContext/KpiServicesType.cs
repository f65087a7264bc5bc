/*
 * Names a type of Kpi service; KpiServices starts as an empty list of the services linked to it.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class KpiServicesType
{
    public int Id { get; set; }

    public string Name { get; set; }

    public virtual ICollection<KpiService> KpiServices { get; set; } = new List<KpiService>();
}
