/*
 * A camera on an FdDevice, addressed by channel number and optionally by its own IP, with
 * credentials, image settings and an active flag, and holding its logs and visitor photos.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  using System.Collections.Generic;
  
public class FdDeviceCamera 
{

    /// <summary>
    /// Logs and photos start as empty lists.
    /// </summary>
    public FdDeviceCamera()
    {

        this.FdLogs = new List<FdLog>();

        this.FdVisitorsPhotos = new List<FdVisitorsPhoto>();

    }


    public int Id { get; set; }

    public string Name { get; set; }

    public int DeviceId { get; set; }

    public int ChannelNo { get; set; }

    public string Login { get; set; }

    public string Password { get; set; }

    /// <summary>
    /// Nullable, so a camera can be active, inactive or unset.
    /// </summary>
    public Nullable<bool> IsActive { get; set; }

    public System.DateTime DateCreated { get; set; }

    public bool IsUsb { get; set; }

    public string Ip { get; set; }

    public int Brightness { get; set; }

    public int Contrast { get; set; }

    public int Sharpness { get; set; }


    public virtual FdDevice Device { get; set; }

    public virtual ICollection<FdLog> FdLogs { get; set; }

    public virtual ICollection<FdVisitorsPhoto> FdVisitorsPhotos { get; set; }

}
}
