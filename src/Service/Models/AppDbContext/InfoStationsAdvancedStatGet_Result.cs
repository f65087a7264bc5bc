/*
 * Reports one station's checkouts and check-ins, each counted for today, last week, current month,
 * current year and overall, ten counters in all. It also carries the last operation's date, event
 * id and a last book string.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoStationsAdvancedStatGet_Result
{
    public Guid? ID { get; set; }

    public string? Name { get; set; }

    public int? CheckoutsToday { get; set; }

    public int? CheckinsToday { get; set; }

    public int? CheckoutsByLastWeek { get; set; }

    public int? CheckinsByLastWeek { get; set; }

    public int? CheckoutsByCurrentMonth { get; set; }

    public int? CheckinsByCurrentMonth { get; set; }

    public int? CheckoutsByCurrentYear { get; set; }

    public int? CheckinsByCurrentYear { get; set; }

    public int? CheckoutsOverall { get; set; }

    public int? CheckinsOverall { get; set; }

    public DateTime? LastOperationDate { get; set; }

    public int? LastOperationEventID { get; set; }

    public string? LastBook { get; set; }

    /// <summary>
    /// Typed int? rather than bool?, so callers test it as a number.
    /// </summary>
    public int? IsAlive { get; set; }
}
