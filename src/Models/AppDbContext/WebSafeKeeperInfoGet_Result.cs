/*
 * Holds one result row about a cell at a station: the cell number, who holds it, what it contains
 * and when it became busy, with every value nullable.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class WebSafeKeeperInfoGet_Result
{
    public Guid? StationID { get; set; }

    public int? StationTypeID { get; set; }

    public int? CellNo { get; set; }

    public string? UserFIO { get; set; }

    public string? UserCode { get; set; }

    public string? CellContent { get; set; }

    public DateTime? DateBusy { get; set; }

    /// <summary>
    /// IsBusy is bool?, so null means unknown rather than free; test for true explicitly.
    /// </summary>
    public bool? IsBusy { get; set; }

    public int? CellShift { get; set; }
}
