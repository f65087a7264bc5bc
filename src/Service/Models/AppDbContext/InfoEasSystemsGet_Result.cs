/*
 * Summarizes alarms: per-day and per-period counts, highest and lowest daily averages, books in
 * the period, the most, least and last active system names, and the last system's id, library Guid
 * and alarm date.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoEasSystemsGet_Result
{
    public int? AlarmsPerDay { get; set; }

    public int? AlarmsByPeriod { get; set; }

    public int? MaxAVGAlarmsPerDay { get; set; }

    public int? MinAVGAlarmsPerDay { get; set; }

    public int? BooksByPeriod { get; set; }

    public string? MostActiveSystem { get; set; }

    public string? LeastActiveSystem { get; set; }

    public string? LastSystem { get; set; }

    public Guid? LastSystemID { get; set; }

    public Guid? LastSystemLibraryID { get; set; }

    public DateTime? LastAlarmDate { get; set; }
}
