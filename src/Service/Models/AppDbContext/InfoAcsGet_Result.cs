/*
 * Summarizes passes: per-day and per-period counts, highest and lowest daily averages, readers in
 * the period, most and least active entrance names, and the latest entrance with its id, library
 * Guid and pass date.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoAcsGet_Result
{
    public int? Passesperday { get; set; }

    public int? Passesbyperiod { get; set; }

    public int? Maxavgpassesperday { get; set; }

    public int? Minavgpassesperday { get; set; }

    public int? Readersbyperiod { get; set; }

    public string? Mostactiveentrance { get; set; }

    public string? Leastactiveentrance { get; set; }

    public string? Lastentrance { get; set; }

    public int? Lastentranceid { get; set; }

    public Guid? Lastentrancelibraryid { get; set; }

    public DateTime? Lastpassdate { get; set; }
}
