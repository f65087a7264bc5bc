/*
 * Names a device with its type ID and type name, and the library's ID and name.
 */
namespace Service.Models.AppDbContext;

public partial class LasDesktopDeviceInfoGet_Result
{
    public Guid? Id { get; set; }

    public string Devicename { get; set; }

    public int? Typeid { get; set; }

    public string Devicetypename { get; set; }

    public Guid? Libraryid { get; set; }

    public string Libraryname { get; set; }
}
