/*
 * Holds four nullable 64-bit counts: today, last week, last month and current year.
 */
namespace Service.Models.AppDbContext
{
    public class WebKpiServicesCountByEmployeeGet_Result
    {
        public long? TodayCount { get; set; }

        public long? LastWeekCount { get; set; }

        public long? LastMonthCount { get; set; }

        public long? CurrentYearCount { get; set; }

    }
}
