/*
 * Describes a network device by hardware id, IP, port and credentials, optionally tied to a
 * library, with its cameras and log entries as child collections.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  using System.Collections.Generic;
  
public class FdDevice 
{

    /// <summary>
    /// Both child collections start empty, so they are not null on a newly built device.
    /// </summary>
    public FdDevice()
    {

        this.FdDeviceCameras = new List<FdDeviceCamera>();

        this.FdLogs = new List<FdLog>();

    }


    public int Id { get; set; }

    public string HardwareId { get; set; }

    public System.DateTime DateCreated { get; set; }

    public string Ip { get; set; }

    public int Port { get; set; }

    public string Login { get; set; }

    public string Password { get; set; }

    public Nullable<System.DateTime> DateLastOnline { get; set; }

    /// <summary>
    /// Null when the device is not assigned to a library.
    /// </summary>
    public Nullable<System.Guid> LibraryId { get; set; }

    public int LastProcessedId { get; set; }


    public virtual LibLibrary Library { get; set; }

    public virtual ICollection<FdDeviceCamera> FdDeviceCameras { get; set; }

    public virtual ICollection<FdLog> FdLogs { get; set; }

}
}
