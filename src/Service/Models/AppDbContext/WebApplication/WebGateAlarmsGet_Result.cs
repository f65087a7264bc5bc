/*
 * Pairs a nullable date with a nullable AlarmsCount and has no logic.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebGateAlarmsGet_Result
    {
        public DateTime? Date { get; set; }

        public int? AlarmsCount { get; set; }

    }
}
