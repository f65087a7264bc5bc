/*
 * Summarizes returns: per-day and per-period counts, highest and lowest daily averages, readers in
 * the period, the most, least and last active station names, and the last station's id, library
 * Guid and return date.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoSmartshelvesGet_Result
{
    public int? ReturnsPerDay { get; set; }

    public int? ReturnsByPeriod { get; set; }

    public int? MaxAVGReturnsPerDay { get; set; }

    public int? MinAVGReturnsPerDay { get; set; }

    public int? ReadersByPeriod { get; set; }

    public string? MostActiveStation { get; set; }

    public string? LeastActiveStation { get; set; }

    public string? LastStation { get; set; }

    public Guid? LastStationID { get; set; }

    public Guid? LastStationLibraryID { get; set; }

    public DateTime? LastReturnDate { get; set; }
}
