/*
 * Describes a device type by its Id, an optional Name and an optional DeviceCfgTypeId, and lists
 * the MonDevice rows of that type.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public partial class MonDeviceType
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int? DeviceCfgTypeId { get; set; }

    public virtual ICollection<MonDevice> MonDevices { get; set; } = new List<MonDevice>();
}
