/*
 * Gives one system's alarm counts for today, last week, current month, current year and overall,
 * plus the last alarm time and a last book string.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoEasSystemsAdvancedStatGet_Result
{
    public Guid? ID { get; set; }

    public string? Name { get; set; }

    public int? AlarmsToday { get; set; }

    public int? AlarmsByLastWeek { get; set; }

    public int? AlarmsByCurrentMonth { get; set; }

    public int? AlarmsByCurrentYear { get; set; }

    public int? AlarmsOverall { get; set; }

    public DateTime? LastAlarm { get; set; }

    public string? LastBook { get; set; }

    /// <summary>
    /// Typed int? rather than bool?, so callers compare it as a number.
    /// </summary>
    public int? IsAlive { get; set; }
}
