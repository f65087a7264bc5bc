/*
 * Lookup of safekeeper types, with a list of the safekeepers of each type that starts empty.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

/// <summary>
/// Тип библимата
/// </summary>
public class SkSafekeeperType
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<SkSafekeeper> SkSafekeepers { get; set; } = new List<SkSafekeeper>();
}
