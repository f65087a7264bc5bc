/*
 * Pairs a station's ID, type and name with a library ID and library name; every field may be null.
 */
namespace Service.Models.AppDbContext;

public partial class ItStationInfoGet_Result
{
    public Guid? ID { get; set; }

    public int? StationTypeID { get; set; }

    public string? Name { get; set; }

    public Guid? LibraryID { get; set; }

    public string? LibraryName { get; set; }
}
