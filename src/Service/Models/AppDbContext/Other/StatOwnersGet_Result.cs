/*
 * A plain data holder pairing a name with a nullable Guid and a nullable integer version.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class StatOwnersGet_Result
    {
        public string Name { get; set; }

        public Guid? ID { get; set; }

        public int? Version { get; set; }

    }
}
