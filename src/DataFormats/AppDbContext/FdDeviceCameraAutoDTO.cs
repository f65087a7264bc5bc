/*
 * Converts FdDeviceCamera to and from a flat object carrying all thirteen of its scalar fields, by
 * implicit cast in each direction, with null mapped to null. The Device navigation and the FdLogs
 * and FdVisitorsPhotos collections do not cross over, so a round trip yields a camera with only
 * its own fields and empty child lists.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class FdDeviceCameraAutoDTO
  {
      public int Id { get; set; }

      public string Name { get; set; }

      public int DeviceId { get; set; }

      public int ChannelNo { get; set; }

      public string Login { get; set; }

      public string Password { get; set; }

      /// <summary>
      /// Declared as bool? rather than bool, so an unset IsActive stays null instead of becoming
      /// false.
      /// </summary>
      public bool? IsActive { get; set; }

      public DateTime DateCreated { get; set; }

      public bool IsUsb { get; set; }

      public string Ip { get; set; }

      /// <summary>
      /// Brightness, Contrast and Sharpness pass through as plain ints, with no range applied in
      /// either cast.
      /// </summary>
      public int Brightness { get; set; }

      public int Contrast { get; set; }

      public int Sharpness { get; set; }

      public static implicit operator FdDeviceCameraAutoDTO(FdDeviceCamera entity)
      {
          if (entity == null) return null;
          return new FdDeviceCameraAutoDTO
          {
              Id = entity.Id,
              Name = entity.Name,
              DeviceId = entity.DeviceId,
              ChannelNo = entity.ChannelNo,
              Login = entity.Login,
              Password = entity.Password,
              IsActive = entity.IsActive,
              DateCreated = entity.DateCreated,
              IsUsb = entity.IsUsb,
              Ip = entity.Ip,
              Brightness = entity.Brightness,
              Contrast = entity.Contrast,
              Sharpness = entity.Sharpness
          };
      }

      public static implicit operator FdDeviceCamera(FdDeviceCameraAutoDTO entity)
      {
          if (entity == null) return null;
          // The entity constructor runs first, so FdLogs and FdVisitorsPhotos are new empty lists
          // on the result.
          return new FdDeviceCamera
          {
              Id = entity.Id,
              Name = entity.Name,
              DeviceId = entity.DeviceId,
              ChannelNo = entity.ChannelNo,
              Login = entity.Login,
              Password = entity.Password,
              IsActive = entity.IsActive,
              DateCreated = entity.DateCreated,
              IsUsb = entity.IsUsb,
              Ip = entity.Ip,
              Brightness = entity.Brightness,
              Contrast = entity.Contrast,
              Sharpness = entity.Sharpness
          };
      }
  }
}
