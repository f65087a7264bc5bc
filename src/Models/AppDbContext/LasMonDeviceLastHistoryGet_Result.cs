/*
 * Gives a device's last device activity and last software activity times; it has the same fields
 * as LasMonDevicesLastHistoryGet_Result.
 */
namespace Service.Models.AppDbContext;

public partial class LasMonDeviceLastHistoryGet_Result
{
    public Guid? DeviceID { get; set; }

    public string DeviceName { get; set; }

    public DateTime? LastDeviceActivity { get; set; }

    public DateTime? LastSoftwareActivity { get; set; }
}
