/*
 * Holds a device's Guid and name, the times of its last device and software activity, and a 64-bit
 * RowsCount.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebDesktopDevicesHistoryGet_Result
    {
        public Guid? DeviceID { get; set; }

        public string DeviceName { get; set; }

        public DateTime? LastDeviceActivity { get; set; }

        public DateTime? LastSoftwareActivity { get; set; }

        public long? RowsCount { get; set; }

    }
}
