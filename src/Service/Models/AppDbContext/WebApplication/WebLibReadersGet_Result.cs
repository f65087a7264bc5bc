/*
 * A plain data holder for one reader row: ID, creation date, name, AbisCode, RFID code, serial
 * number, email, photo and card flags, and a 64-bit RowsCount.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebLibReadersGet_Result
    {
        public int? ID { get; set; }

        public DateTime? DateCreated { get; set; }

        public string Name { get; set; }

        public string AbisCode { get; set; }

        public string RFIDCode { get; set; }

        public string SerialNumber { get; set; }

        public string Email { get; set; }

        public bool? IsHavePhoto { get; set; }

        public bool? IsHaveCard { get; set; }

        public long? RowsCount { get; set; }

    }
}
