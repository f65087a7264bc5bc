/*
 * Holds one nullable integer StationTypeID; null differs from zero.
 */
namespace Service.Models.AppDbContext;

public partial class ItStationTypeGet_Result
{
    public int? StationTypeID { get; set; }
}
