/*
 * A plain data holder for one version: a numeric ID, version text, creation date and description,
 * each nullable.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class UpdVersionsGet_Result
    {
        public int? VersionID { get; set; }

        public string Version { get; set; }

        public DateTime? DateCreated { get; set; }

        public string VersionDescription { get; set; }

    }
}
