/*
 * Lists a station with its ID, name, type and Coordinates; it has the same fields as
 * ItStationsWithCoordinatesGet_Result, with lower-case naming.
 */
namespace Service.Models.AppDbContext;

public partial class LasBkStationsWithCoordinatesGet_Result
{
    public Guid? Stationid { get; set; }

    public string Stationname { get; set; }

    public int? Stationtypeid { get; set; }

    public string Sn { get; set; }

    public string Coordinates { get; set; }

    public string Ip { get; set; }
}
