/*
 * Holds one entry's pass counts for today, last week, current month, current year and overall,
 * each split into total and unique, plus details of the latest operation. Counts here are long?,
 * unlike the int? counts in the sibling statistics records.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class InfoAcsAdvancedStatGet_Result
{
    public int? ID { get; set; }

    public string? Name { get; set; }

    public long? PassesToday { get; set; }

    public long? UniquePassesToday { get; set; }

    public long? PassesByLastWeek { get; set; }

    public long? UniquePassesByLastWeek { get; set; }

    public long? PassesByCurrentMonth { get; set; }

    public long? UniquePassesByCurrentMonth { get; set; }

    public long? PassesByCurrentYear { get; set; }

    public long? UniquePassesByCurrentYear { get; set; }

    public long? PassesOverall { get; set; }

    public long? UniquePassesOverall { get; set; }

    public DateTime? LastOperationDate { get; set; }

    public DateTime? LastOperationEventID { get; set; }
}
