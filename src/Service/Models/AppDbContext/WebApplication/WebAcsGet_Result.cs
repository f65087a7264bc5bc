/*
 * A flat data holder for one record's zone, direction, reader, reader type, network address and
 * antenna details, each name stored beside its numeric ID.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebAcsGet_Result
    {
        public int? ID { get; set; }

        public string Name { get; set; }

        public Guid? LibraryID { get; set; }

        public int? ZoneID { get; set; }

        public string ZoneName { get; set; }

        public int? DirectionTypeID { get; set; }

        public string DirectionTypeName { get; set; }

        public int? ReaderID { get; set; }

        public int? ReaderTypeID { get; set; }

        public string ReaderTypeName { get; set; }

        public string IPAddress { get; set; }

        /// <summary>
        /// This is an int, not a bool, so any number can arrive here. Nothing in the class limits
        /// it to 0 or 1.
        /// </summary>
        public int? IsOnline { get; set; }

        public int? Port { get; set; }

        public string ReaderName { get; set; }

        public int? AntennaID { get; set; }

        public string AntennaName { get; set; }

        public int? ReaderPortNumber { get; set; }

    }
}
