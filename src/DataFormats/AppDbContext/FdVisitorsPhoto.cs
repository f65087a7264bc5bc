/*
 * A photo from a camera, stored as bytes and optionally linked to a reader, with one
 * FdVisitorsFullCadre record and one FdVisitorsValue record attached to it.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  
public class FdVisitorsPhoto 
{

    public int Id { get; set; }

    public int CameraId { get; set; }

    public Nullable<int> ReaderId { get; set; }

    public System.DateTime DateCreated { get; set; }

    public byte[] Photo { get; set; }


    public virtual FdDeviceCamera Camera { get; set; }

    public virtual FdVisitorsFullCadre FdVisitorsFullCadre { get; set; }

    public virtual FdVisitorsValue FdVisitorsValue { get; set; }

    public virtual RdrReader Reader { get; set; }

}
}
