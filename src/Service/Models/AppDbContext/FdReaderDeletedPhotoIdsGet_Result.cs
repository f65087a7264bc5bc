/*
 * Carries only one nullable integer reader identifier.
 */
namespace Service.Models.AppDbContext;

public partial class FdReaderDeletedPhotoIdsGet_Result
{
    public int? ReaderID { get; set; }
}
