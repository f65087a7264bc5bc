/*
 * Holds a Guid and a name, operation counts for today, last week, the current month, the current
 * year and overall, and the time of the last operation.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebReportDesktopReadersAdvancedGet_Result
    {
        public Guid? ID { get; set; }

        public string Name { get; set; }

        public long? OperationsToday { get; set; }

        public long? OperationsByLastWeek { get; set; }

        public long? OperationsByCurrentMonth { get; set; }

        public long? OperationsByCurrentYear { get; set; }

        public long? OperationsOverall { get; set; }

        public DateTime? LastOperation { get; set; }

    }
}
