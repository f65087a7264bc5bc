/*
 * Links a record identifier to a reader identifier, both nullable integers.
 */
namespace Service.Models.AppDbContext;

public partial class FdReaderWithPhotosIdsGet_Result
{
    public int? ID { get; set; }

    public int? ReaderID { get; set; }
}
