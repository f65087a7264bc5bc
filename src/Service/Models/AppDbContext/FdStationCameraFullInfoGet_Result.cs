/*
 * Combines a camera's identifier, channel and image settings with the host device's hardware id,
 * port and credentials in one flat nullable record. IP and CameraIP are kept as two separate
 * address fields.
 */
namespace Service.Models.AppDbContext;

public partial class FdStationCameraFullInfoGet_Result
{
    public int? CameraID { get; set; }

    public string? HardwareID { get; set; }

    public string? IP { get; set; }

    public int? Port { get; set; }

    public string? Login { get; set; }

    public string? Password { get; set; }

    public int? ChannelNo { get; set; }

    public string? CameraIP { get; set; }

    public int? Brightness { get; set; }

    public int? Contrast { get; set; }

    public int? Sharpness { get; set; }
}
