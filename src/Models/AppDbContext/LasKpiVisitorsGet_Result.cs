/*
 * Describes one visitor record with its reader, date, camera, codes, contact fields and photo
 * bytes. LasKpiVisitorsWithoutPhotosGet_Result has the same fields minus Photo.
 */
#nullable disable
namespace Service.Models.AppDbContext;

public partial class LasKpiVisitorsGet_Result
{
    public int? Readerid { get; set; }

    public string Readername { get; set; }

    public int? Id { get; set; }

    public DateTime? Datecreated { get; set; }

    public int? Cameraid { get; set; }

    public string Abiscode { get; set; }

    public string Rfidcode { get; set; }

    public string Serialnumber { get; set; }

    public string Email { get; set; }

    public string Comment { get; set; }

    /// <summary>
    /// Photo is the only field that this type adds over the photo-less variant.
    /// </summary>
    public byte[] Photo { get; set; }
}
