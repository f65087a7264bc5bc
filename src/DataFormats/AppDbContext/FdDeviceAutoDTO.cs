/*
 * Mirrors every scalar of FdDevice, including Login and Password, in a flat object and converts in
 * both directions by implicit cast. Null in gives null out, and the Library, FdDeviceCameras and
 * FdLogs navigations are never carried over.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class FdDeviceAutoDTO
  {
      public int Id { get; set; }

      public string HardwareId { get; set; }

      public DateTime DateCreated { get; set; }

      public string Ip { get; set; }

      public int Port { get; set; }

      public string Login { get; set; }

      public string Password { get; set; }

      /// <summary>
      /// DateLastOnline and LibraryId stay nullable, so a device never seen online or not tied to a
      /// library keeps null through the casts.
      /// </summary>
      public DateTime? DateLastOnline { get; set; }

      public Guid? LibraryId { get; set; }

      public int LastProcessedId { get; set; }

      public static implicit operator FdDeviceAutoDTO(FdDevice entity)
      {
          if (entity == null) return null;
          return new FdDeviceAutoDTO
          {
              Id = entity.Id,
              HardwareId = entity.HardwareId,
              DateCreated = entity.DateCreated,
              Ip = entity.Ip,
              Port = entity.Port,
              Login = entity.Login,
              Password = entity.Password,
              DateLastOnline = entity.DateLastOnline,
              LibraryId = entity.LibraryId,
              LastProcessedId = entity.LastProcessedId
          };
      }

      public static implicit operator FdDevice(FdDeviceAutoDTO entity)
      {
          if (entity == null) return null;
          // The FdDevice constructor gives the new entity empty camera and log lists, which stand
          // in place of whatever the source device had.
          return new FdDevice
          {
              Id = entity.Id,
              HardwareId = entity.HardwareId,
              DateCreated = entity.DateCreated,
              Ip = entity.Ip,
              Port = entity.Port,
              Login = entity.Login,
              Password = entity.Password,
              DateLastOnline = entity.DateLastOnline,
              LibraryId = entity.LibraryId,
              LastProcessedId = entity.LastProcessedId
          };
      }
  }
}
