/*
 * Holds a nullable date with ValueIn and ValueOut integer counts.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebGateCountersGet_Result
    {
        public DateTime? Date { get; set; }

        public int? ValueIn { get; set; }

        public int? ValueOut { get; set; }

    }
}
