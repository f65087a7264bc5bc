/*
 * A plain data holder for one logged event: a 64-bit ID, gate Guid, date, event and event type
 * with their names, a count and RowsCount.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebGateMonitoringGet_Result
    {
        public long? ID { get; set; }

        public Guid? GateID { get; set; }

        public DateTime? DateEvent { get; set; }

        public int? EventID { get; set; }

        public string EventName { get; set; }

        public int? EventTypeID { get; set; }

        public string EventTypeName { get; set; }

        public int? Count { get; set; }

        public long? RowsCount { get; set; }

    }
}
