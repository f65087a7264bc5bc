/*
 * Mirrors MonitorDeviceType and converts implicitly in both directions, copying Id, Name and the
 * nullable DeviceCfgTypeId into a new object, so a missing DeviceCfgTypeId stays null. A null
 * source returns null rather than throwing.
 */
namespace Service.Models.AppDbContext;

public partial class MonitorDeviceTypeAutoDTO
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int? DeviceCfgTypeId { get; set; }
    public static implicit operator MonitorDeviceTypeAutoDTO(MonitorDeviceType entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonitorDeviceTypeAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            DeviceCfgTypeId = entity.DeviceCfgTypeId,
        };
    }


    public static implicit operator MonitorDeviceType(MonitorDeviceTypeAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonitorDeviceType
        {
            Id = entity.Id,
            Name = entity.Name,
            DeviceCfgTypeId = entity.DeviceCfgTypeId,
        };
    }
}
