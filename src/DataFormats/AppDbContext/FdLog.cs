/*
 * A log entry for a device, optionally narrowed to one of its cameras, with an int log type, a
 * message and a creation time.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  
public class FdLog 
{

    public int Id { get; set; }

    public int DeviceId { get; set; }

    public Nullable<int> DeviceCameraId { get; set; }

    public int LogType { get; set; }

    public System.DateTime DateCreated { get; set; }

    public string Message { get; set; }


    public virtual FdDevice Device { get; set; }

    public virtual FdDeviceCamera DeviceCamera { get; set; }

}
}
