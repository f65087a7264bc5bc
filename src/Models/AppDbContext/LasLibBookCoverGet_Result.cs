/*
 * Holds only cover image bytes, which may be null.
 */
#nullable disable
namespace Service.Models.AppDbContext;

public partial class LasLibBookCoverGet_Result
{
    public byte[] Cover { get; set; }
}
