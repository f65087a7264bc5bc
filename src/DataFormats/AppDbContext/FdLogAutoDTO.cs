/*
 * Implicit casts copy Id, DeviceId, DeviceCameraId, LogType, DateCreated and Message between FdLog
 * and this object, and null converts to null.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class FdLogAutoDTO
  {
      public int Id { get; set; }

      public int DeviceId { get; set; }

      /// <summary>
      /// Nullable like the entity, so an entry with no camera keeps null through both casts.
      /// </summary>
      public int? DeviceCameraId { get; set; }

      /// <summary>
      /// LogType is a raw int that neither cast checks or translates.
      /// </summary>
      public int LogType { get; set; }

      public DateTime DateCreated { get; set; }

      public string Message { get; set; }

      public static implicit operator FdLogAutoDTO(FdLog entity)
      {
          if (entity == null) return null;
          return new FdLogAutoDTO
          {
              Id = entity.Id,
              DeviceId = entity.DeviceId,
              DeviceCameraId = entity.DeviceCameraId,
              LogType = entity.LogType,
              DateCreated = entity.DateCreated,
              Message = entity.Message
          };
      }

      public static implicit operator FdLog(FdLogAutoDTO entity)
      {
          if (entity == null) return null;
          // Device and DeviceCamera on the result stay null.
          return new FdLog
          {
              Id = entity.Id,
              DeviceId = entity.DeviceId,
              DeviceCameraId = entity.DeviceCameraId,
              LogType = entity.LogType,
              DateCreated = entity.DateCreated,
              Message = entity.Message
          };
      }
  }
}
