/*
 * Reports one unit's keepings, orders and vendings, each counted for today, last week, current
 * month, current year and overall, giving fifteen counters in all. It also carries the last
 * operation's date and integer event id.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoSafekeepersAdvancedStatGet_Result
{
    public Guid? ID { get; set; }

    public string? Name { get; set; }

    public int? KeepingsToday { get; set; }

    public int? OrdersToday { get; set; }

    public int? VendingsToday { get; set; }

    public int? KeepingsByLastWeek { get; set; }

    public int? OrdersByLastWeek { get; set; }

    public int? VendingsByLastWeek { get; set; }

    public int? KeepingsByCurrentMonth { get; set; }

    public int? OrdersByCurrentMonth { get; set; }

    public int? VendingsByCurrentMonth { get; set; }

    public int? KeepingsByCurrentYear { get; set; }

    public int? OrdersByCurrentYear { get; set; }

    public int? VendingsByCurrentYear { get; set; }

    public int? KeepingsOverall { get; set; }

    public int? OrdersOverall { get; set; }

    public int? VendingsOverall { get; set; }

    public DateTime? LastOperationDate { get; set; }

    public int? LastOperationEventID { get; set; }

    /// <summary>
    /// Typed int? like the other IsAlive fields rather than bool?, so a null means no value was
    /// supplied.
    /// </summary>
    public int? IsAlive { get; set; }
}
