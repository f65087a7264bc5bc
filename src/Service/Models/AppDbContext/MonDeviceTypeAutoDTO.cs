/*
 * Mirrors MonDeviceType without its MonDevices list and converts implicitly in both directions.
 * Each conversion copies Id, Name and the nullable DeviceCfgTypeId into a new object, and null in
 * gives null out.
 */
namespace Service.Models.AppDbContext;

public partial class MonDeviceTypeAutoDTO
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int? DeviceCfgTypeId { get; set; }
    public static implicit operator MonDeviceTypeAutoDTO(MonDeviceType entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonDeviceTypeAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name,
            DeviceCfgTypeId = entity.DeviceCfgTypeId,
        };
    }


    /// <summary>
    /// The new MonDeviceType starts with an empty MonDevices list from its initializer.
    /// </summary>
    public static implicit operator MonDeviceType(MonDeviceTypeAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new MonDeviceType
        {
            Id = entity.Id,
            Name = entity.Name,
            DeviceCfgTypeId = entity.DeviceCfgTypeId,
        };
    }
}
