/*
 * A plain data holder for one row with an RFID code, a client name, in and out times and a minutes
 * value.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebAcsEventsGet_Result
    {
        public int? ID { get; set; }

        public string RFIDCode { get; set; }

        public string ClientName { get; set; }

        public DateTime? DateIn { get; set; }

        public DateTime? DateOut { get; set; }

        public int? MinutesBetween { get; set; }

    }
}
