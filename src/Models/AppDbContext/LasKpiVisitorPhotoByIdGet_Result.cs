/*
 * Holds only photo bytes, and Photo may be null or empty.
 */
namespace Service.Models.AppDbContext;

public partial class LasKpiVisitorPhotoByIdGet_Result
{
    public byte[] Photo { get; set; }
}
