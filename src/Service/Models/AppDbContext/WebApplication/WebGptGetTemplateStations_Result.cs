/*
 * Holds a station Guid and name with a nullable IsActive flag, and has no logic.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebGptGetTemplateStations_Result
    {
        public Guid? StationID { get; set; }

        public string StationName { get; set; }

        public bool? IsActive { get; set; }

    }
}
