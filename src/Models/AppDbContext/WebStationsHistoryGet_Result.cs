/*
 * Holds one station event row: the time, the station's ID and name, the event code and name, a
 * message, the user's code and name, and a RowsCount value.
 */
using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// История событий киоска
/// </summary>
public partial class WebStationsHistoryGet_Result
{
    public int? ID { get; set; }

    public DateTime? DateEvent { get; set; }

    public Guid? StationID { get; set; }

    public string? StationName { get; set; }

    /// <summary>
    /// Код события
    /// </summary>
    public int? EventID { get; set; }

    public string? EventName { get; set; }

    public string? Message { get; set; }

    /// <summary>
    /// UserCode and UserName are separate nullable strings, and either may be null even when the
    /// event row is present.
    /// </summary>
    public string? UserCode { get; set; }

    public string? UserName { get; set; }

    public long? RowsCount { get; set; }
}
