/*
 * Describes a camera on a device, with its channel, login and password, active and USB flags, and
 * image settings. #nullable disable silences null warnings on the strings.
 */
#nullable disable
namespace Service.Models.AppDbContext;

public partial class LasFdCamerasByDeviceIdGet_Result
{
    public int? Id { get; set; }

    public string Name { get; set; }

    public int? Deviceid { get; set; }

    public int? Channelno { get; set; }

    public string Login { get; set; }

    public string Password { get; set; }

    public bool? Isactive { get; set; }

    public DateTime? Datecreated { get; set; }

    public bool? Isusb { get; set; }

    public string IP { get; set; }

    /// <summary>
    /// Brightness, Contrast and Sharpness are int?, and no range is enforced here.
    /// </summary>
    public int? Brightness { get; set; }

    public int? Contrast { get; set; }

    public int? Sharpness { get; set; }

}
