/*
 * Carries the same device and channel fields as the full camera record, without the CameraIP
 * address or the three image settings.
 */
namespace Service.Models.AppDbContext;

public partial class FdStationCameraGet_Result
{
    public int? CameraID { get; set; }

    public string? HardwareID { get; set; }

    public string? IP { get; set; }

    public int? Port { get; set; }

    public string? Login { get; set; }

    public string? Password { get; set; }

    public int? ChannelNo { get; set; }
}
