/*
 * Summarizes device activity: operations per day and per period, highest and lowest daily
 * averages, the most, least and last active device names, and the last device's id, library Guid
 * and operation date.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoDesktopDevicesGet_Result
{
    public int? OperationsPerDay { get; set; }

    public int? OperationsByPeriod { get; set; }

    public int? MaxAVGOperationsPerDay { get; set; }

    public int? MinAVGOperationsPerDay { get; set; }

    public string? MostActiveDevice { get; set; }

    public string? LeastActiveDevice { get; set; }

    public string? LastDevice { get; set; }

    public Guid? LastDeviceID { get; set; }

    public Guid? LastDeviceLibraryID { get; set; }

    public DateTime? LastOperationDate { get; set; }
}
