/*
 * A plain data holder for a station record: Guid, name, creation date, SN string, type number and
 * library Guid, all optional.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class StatStationsGet_Result
    {
        public Guid? ID { get; set; }

        public string Name { get; set; }

        public DateTime? DateCreated { get; set; }

        public string SN { get; set; }

        public int? TypeID { get; set; }

        public Guid? LibraryID { get; set; }

    }
}
