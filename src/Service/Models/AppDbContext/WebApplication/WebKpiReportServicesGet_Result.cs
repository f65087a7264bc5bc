/*
 * Holds a service ID and name, a library Guid, and two 64-bit counts, AppliedCount and
 * ReadersCount.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebKpiReportServicesGet_Result
    {
        public int? ServiceID { get; set; }

        public string ServiceName { get; set; }

        public Guid? LibraryID { get; set; }

        public long? AppliedCount { get; set; }

        public long? ReadersCount { get; set; }

    }
}
