/*
 * A plain data holder for one reader: Guid, creation date, name, AbisCode, RFID code, serial
 * number, email, and RFID-card and photo flags, all nullable.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebReadersGet_Result
    {
        public Guid? ID { get; set; }

        public DateTime? DateCreated { get; set; }

        public string Name { get; set; }

        public string AbisCode { get; set; }

        public string RFIDCode { get; set; }

        public string SerialNumber { get; set; }

        public string Email { get; set; }

        public bool? IsHaveRFIDCard { get; set; }

        public bool? IsHavePhoto { get; set; }

    }
}
