/*
 * A plain data holder with a nullable Guid ID, a name, an IP string, a port, a last-online time,
 * and gate and library Guids. It has no logic.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class StatMonoGateCountDevicesGet_Result
    {
        public Guid? ID { get; set; }

        public string Name { get; set; }

        public string IP { get; set; }

        public int? Port { get; set; }

        public DateTime? DateLastOnline { get; set; }

        public Guid? GateID { get; set; }

        public Guid? LibraryID { get; set; }

    }
}
