/*
 * Summarizes station activity: check-ins per day, checkouts and check-ins per period, highest and
 * lowest daily check-in averages, and readers in the period. It adds the most, least and last
 * active station names, plus the last station's id, library Guid and check-in date.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoStationsGet_Result
{
    public int? CheckinsPerDay { get; set; }

    public int? CheckoutsByPeriod { get; set; }

    public int? CheckinsByPeriod { get; set; }

    public int? MaxAVGCheckinsPerDay { get; set; }

    public int? MinAVGCheckinsPerDay { get; set; }

    public int? ReadersByPeriod { get; set; }

    public string? MostActiveStation { get; set; }

    public string? LeastActiveStation { get; set; }

    public string? LastStation { get; set; }

    public Guid? LastStationID { get; set; }

    public Guid? LastStationLibraryID { get; set; }

    public DateTime? LastCheckinDate { get; set; }
}
