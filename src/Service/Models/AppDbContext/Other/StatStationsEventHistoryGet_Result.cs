/*
 * A plain data holder for one event entry: its date, a count, event and pair numbers, a message, a
 * user code and a station Guid.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class StatStationsEventHistoryGet_Result
    {
        public int? ID { get; set; }

        public DateTime? DateEvent { get; set; }

        public int? Count { get; set; }

        public int? EventID { get; set; }

        public string Message { get; set; }

        public string UserCode { get; set; }

        public int? PairID { get; set; }

        public Guid? StationID { get; set; }

    }
}
