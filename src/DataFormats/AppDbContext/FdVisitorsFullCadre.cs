/*
 * Two byte arrays attached one-to-one to a visitor photo through VisitorPhotoId.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
public class FdVisitorsFullCadre 
{

    public int VisitorPhotoId { get; set; }

    public byte[] FullCadre { get; set; }

    public byte[] FullCadre2 { get; set; }


    public virtual FdVisitorsPhoto VisitorPhoto { get; set; }

}
}
