/*
 * Pairs a nullable date with a nullable ServicesCount and has no logic.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebKpiReportByServiceGet_Result
    {
        public DateTime? Date { get; set; }

        public int? ServicesCount { get; set; }

    }
}
