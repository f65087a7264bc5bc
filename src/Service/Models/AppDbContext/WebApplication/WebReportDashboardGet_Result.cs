/*
 * Holds seven nullable integer counts, one for each device kind plus OverallCount.
 */
namespace Service.Models.AppDbContext
{
    public class WebReportDashboardGet_Result
    {
        public int? EASCount { get; set; }

        public int? StationsCount { get; set; }

        public int? DesktopDevicesCount { get; set; }

        public int? SafeKeepersCount { get; set; }

        public int? SmartShelvesCount { get; set; }

        public int? ACSCount { get; set; }

        /// <summary>
        /// Stored as given; nothing here sums the other counts into it.
        /// </summary>
        public int? OverallCount { get; set; }

    }
}
