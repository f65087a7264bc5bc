/*
 * Describes a device type with its ID and name, plus its CFG type ID and type name.
 */
namespace Service.Models.AppDbContext;

public partial class LasMonDeviceTypesGet_Result
{
    public int? ID { get; set; }

    public string Name { get; set; }

    public int? TypeCFGID { get; set; }

    public string TypeName { get; set; }
}
