/*
 * A plain data holder for one book on a station: its cell number, name, code, user code, arrival
 * date and rating values.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebBooksOnVendingStationGet_Result
    {
        public int? ID { get; set; }

        public Guid? VendingStationID { get; set; }

        public int? CellNumber { get; set; }

        public string BookName { get; set; }

        public string BookCode { get; set; }

        public int? MasterID { get; set; }

        public string UserCode { get; set; }

        public DateTime? DateIn { get; set; }

        /// <summary>
        /// A nullable decimal kept beside the integer BookRateCount. Neither value is derived from
        /// the other here.
        /// </summary>
        public decimal? BookRate { get; set; }

        public int? BookRateCount { get; set; }

    }
}
