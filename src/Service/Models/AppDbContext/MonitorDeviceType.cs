/*
 * Holds a device type's Id, an optional Name and an optional DeviceCfgTypeId.
 */
namespace Service.Models.AppDbContext;

public partial class MonitorDeviceType
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int? DeviceCfgTypeId { get; set; }
}
