/*
 * Receives one row of a history result set: an event's id, time, station, type, message and user
 * fields, plus RowsCount. Every value-type field is nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class WebVendingsHistoryGet_Result {
        public int? ID { get; set; }
        public DateTime? DateEvent { get; set; }
        public Guid? StationID { get; set; }
        public string StationName { get; set; }
        public int? EventID { get; set; }
        public string EventName { get; set; }
        public string Message { get; set; }
        public string UserCode { get; set; }
        public string UserName { get; set; }
        public long? RowsCount { get; set; }
    }
}
