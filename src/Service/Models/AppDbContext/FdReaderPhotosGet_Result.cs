/*
 * Pairs a photo's identifier, reader identifier and name with its raw nullable bytes.
 */
namespace Service.Models.AppDbContext;

public partial class FdReaderPhotosGet_Result
{
    public int? ID { get; set; }

    public int? ReaderID { get; set; }

    public string? Name { get; set; }

    public byte[]? Photo { get; set; }
}
