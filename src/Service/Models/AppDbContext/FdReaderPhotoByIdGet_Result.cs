/*
 * Holds only a nullable byte array, so null and an empty array stay distinct values.
 */
namespace Service.Models.AppDbContext;

public partial class FdReaderPhotoByIdGet_Result
{
    public byte[]? Photo { get; set; }
}
