/*
 * A plain data holder for one entry: 64-bit ID, gate Guid, date, UID, book name and code, and
 * RowsCount.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebGateHistoryGet_Result
    {
        public long? ID { get; set; }

        public Guid? GateID { get; set; }

        public DateTime? DateValue { get; set; }

        public string UID { get; set; }

        public string BookName { get; set; }

        public string BookCode { get; set; }

        /// <summary>
        /// This is an int, not a bool, and its values are not restricted here.
        /// </summary>
        public int? IsBook { get; set; }

        public long? RowsCount { get; set; }

    }
}
