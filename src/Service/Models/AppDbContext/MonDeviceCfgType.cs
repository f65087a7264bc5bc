/*
 * Holds a device configuration type's numeric Id and optional Name.
 */
namespace Service.Models.AppDbContext;

public partial class MonDeviceCfgType
{
    public int Id { get; set; }

    public string? Name { get; set; }
}
