/*
 * Gives one device's operation counts for today, last week, current month, current year and
 * overall, plus the time of its last operation; every field is nullable.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoDesktopDevicesAdvancedStatGet_Result
{
    public Guid? ID { get; set; }

    public string? Name { get; set; }

    public int? OperationsToday { get; set; }

    public int? OperationsByLastWeek { get; set; }

    public int? OperationsByCurrentMonth { get; set; }

    public int? OperationsByCurrentYear { get; set; }

    public int? OperationsOverall { get; set; }

    public DateTime? LastOperation { get; set; }
}
