/*
 * Holds an ID, raw Background bytes, a double Opacity and a library Guid.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebBkBackgroundGet_Result
    {
        public int? ID { get; set; }

        public byte[] Background { get; set; }

        public double? Opacity { get; set; }

        public Guid? LibraryID { get; set; }

    }
}
