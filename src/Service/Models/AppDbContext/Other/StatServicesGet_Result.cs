/*
 * A plain data holder with a nullable integer ID and type, plus a version kept as text.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class StatServicesGet_Result
    {
        public int? ID { get; set; }

        public int? TypeID { get; set; }

        public string Version { get; set; }

    }
}
