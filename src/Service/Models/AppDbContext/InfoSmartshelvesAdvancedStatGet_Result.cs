/*
 * Reports one shelf's book takes and check-ins, each counted for today, last week, current month,
 * current year and overall, ten counters in all. It also carries the last operation's date, event
 * id and a last book string.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoSmartshelvesAdvancedStatGet_Result
{
    public Guid? ID { get; set; }

    public string? Name { get; set; }

    public int? BooktakesToday { get; set; }

    public int? CheckinsToday { get; set; }

    public int? BooktakesByLastWeek { get; set; }

    public int? CheckinsByLastWeek { get; set; }

    public int? BooktakesByCurrentMonth { get; set; }

    public int? CheckinsByCurrentMonth { get; set; }

    public int? BooktakesByCurrentYear { get; set; }

    public int? CheckinsByCurrentYear { get; set; }

    public int? BooktakesOverall { get; set; }

    public int? CheckinsOverall { get; set; }

    public DateTime? LastOperationDate { get; set; }

    public int? LastOperationEventID { get; set; }

    public string? LastBook { get; set; }

    /// <summary>
    /// Typed int? rather than bool?, so callers test it as a number.
    /// </summary>
    public int? IsAlive { get; set; }
}
