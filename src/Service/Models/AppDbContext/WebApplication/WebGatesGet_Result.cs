/*
 * A flat data holder for one record: its network address, its type and config type with names,
 * update time and library, plus a separate counter's name and address.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebGatesGet_Result
    {
        public Guid? ID { get; set; }

        public string Name { get; set; }

        public string IP { get; set; }

        public int? Port { get; set; }

        public int? TypeID { get; set; }

        public int? CFGTypeID { get; set; }

        public string TypeName { get; set; }

        public string CFGTypeName { get; set; }

        public DateTime? LastUpdate { get; set; }

        public int? IsOnline { get; set; }

        public Guid? LibraryID { get; set; }

        public string LibraryName { get; set; }

        public string CounterName { get; set; }

        public string CounterIP { get; set; }

        public int? CounterPort { get; set; }

        /// <summary>
        /// This flag is kept apart from IsOnline. Both are ints, so neither is limited to 0 or 1
        /// here.
        /// </summary>
        public int? IsCounterOnline { get; set; }

    }
}
