/*
 * A plain data holder for one event row: its date, RFID code, client name, reader and direction
 * numbers, and a 64-bit RowsCount.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebAcsAdvancedEventsGet_Result
    {
        public int? ID { get; set; }

        public DateTime? EventDate { get; set; }

        public string RFIDCode { get; set; }

        public string ClientName { get; set; }

        public int? ReaderID { get; set; }

        public int? DirectionTypeID { get; set; }

        public long? RowsCount { get; set; }

    }
}
