/*
 * Summarizes put-things activity: per-day and per-period counts, highest and lowest daily
 * averages, the most, least and last active station names, and the last station's id, library Guid
 * and date.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoSafekeepersGet_Result
{
    public int? PutThingsPerDay { get; set; }

    public int? PutThingsByPeriod { get; set; }

    public int? MaxAVGPutThingsPerDay { get; set; }

    public int? MinAVGPutThingsPerDay { get; set; }

    public string? MostActiveStation { get; set; }

    public string? LeastActiveStation { get; set; }

    public string? LastStation { get; set; }

    public Guid? LastStationID { get; set; }

    public Guid? LastStationLibraryID { get; set; }

    public DateTime? LastPutThingsDate { get; set; }
}
