/*
 * Lists a station's name, type and library ID, plus Sn, as nullable values.
 */
namespace Service.Models.AppDbContext;

public partial class LasFdStationsWithoutCameraGet_Result
{
    public Guid? Id { get; set; }

    public string Stationname { get; set; }

    public int? Stationtypeid { get; set; }

    public string Sn { get; set; }

    public Guid? Libraryid { get; set; }
}
