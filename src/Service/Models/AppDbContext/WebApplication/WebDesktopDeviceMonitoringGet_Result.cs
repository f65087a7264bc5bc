/*
 * A plain data holder for one device on a given date and hour, with type numbers, online, OK and
 * error counts, a percentage and a state.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebDesktopDeviceMonitoringGet_Result
    {
        public DateTime? DateValue { get; set; }

        public int? HourValue { get; set; }

        public Guid? DeviceID { get; set; }

        public string DeviceName { get; set; }

        public Guid? LibraryID { get; set; }

        public int? DeviceTypeID { get; set; }

        public int? DeviceCFGTypeID { get; set; }

        public int? SoftOnlineCount { get; set; }

        public int? DeviceOKCount { get; set; }

        public int? DeviceErrorCount { get; set; }

        /// <summary>
        /// Held as given; nothing here computes it from DeviceOKCount or DeviceErrorCount.
        /// </summary>
        public decimal? DeviceOKCountPercent { get; set; }

        public int? DeviceStateID { get; set; }

    }
}
