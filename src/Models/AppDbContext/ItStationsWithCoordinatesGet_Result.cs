/*
 * Lists a station with its ID, name, type and Coordinates text; it has the same fields as
 * LasBkStationsWithCoordinatesGet_Result, with different property casing.
 */
namespace Service.Models.AppDbContext;

public partial class ItStationsWithCoordinatesGet_Result
{
    public Guid? StationID { get; set; }

    public string? StationName { get; set; }

    public int? StationTypeID { get; set; }

    public string? SN { get; set; }

    public string? Coordinates { get; set; }

    public string? IP { get; set; }
}
