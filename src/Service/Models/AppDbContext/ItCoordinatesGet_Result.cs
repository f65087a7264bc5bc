/*
 * Holds one nullable string in a generically named Column1 property.
 */
namespace Service.Models.AppDbContext;

public partial class ItCoordinatesGet_Result
{
    public string? Column1 { get; set; }
}
