/*
 * Holds one device data point for a date and hour, with software-online, OK and error counts, an
 * OK percentage, and the device's state, type and library.
 */
namespace Service.Models.AppDbContext;

public partial class LasMonDeviceDataGet_Result
{
    public int? EventID { get; set; }

    public Guid? DeviceID { get; set; }

    public DateTime? DateValue { get; set; }

    public int? HourValue { get; set; }

    public int? SoftOnlineCount { get; set; }

    public int? DeviceOKCount { get; set; }

    public int? DeviceErrorCount { get; set; }

    /// <summary>
    /// DeviceOKCountPercent is stored as decimal? and is not computed from the counts here.
    /// </summary>
    public decimal? DeviceOKCountPercent { get; set; }

    public int? DeviceStateID { get; set; }

    public string DeviceName { get; set; }

    public Guid? LibraryID { get; set; }

    public int? DeviceTypeID { get; set; }

    public int? DeviceCFGTypeID { get; set; }
}
