/*
 * Converts FdVisitorsPhoto to and from a flat object holding Id, CameraId, ReaderId, DateCreated
 * and Photo, by implicit cast; null yields null.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class FdVisitorsPhotoAutoDTO
  {
      public int Id { get; set; }

      public int CameraId { get; set; }

      public int? ReaderId { get; set; }

      public DateTime DateCreated { get; set; }

      /// <summary>
      /// The photo array is shared by reference between source and result, not duplicated.
      /// </summary>
      public byte[] Photo { get; set; }

      public static implicit operator FdVisitorsPhotoAutoDTO(FdVisitorsPhoto entity)
      {
          if (entity == null) return null;
          return new FdVisitorsPhotoAutoDTO
          {
              Id = entity.Id,
              CameraId = entity.CameraId,
              ReaderId = entity.ReaderId,
              DateCreated = entity.DateCreated,
              Photo = entity.Photo
          };
      }

      public static implicit operator FdVisitorsPhoto(FdVisitorsPhotoAutoDTO entity)
      {
          if (entity == null) return null;
          // Camera, Reader and the two attached records are left null on the new entity.
          return new FdVisitorsPhoto
          {
              Id = entity.Id,
              CameraId = entity.CameraId,
              ReaderId = entity.ReaderId,
              DateCreated = entity.DateCreated,
              Photo = entity.Photo
          };
      }
  }
}
