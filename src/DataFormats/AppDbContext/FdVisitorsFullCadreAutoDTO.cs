/*
 * Moves VisitorPhotoId and both byte arrays between FdVisitorsFullCadre and this object by
 * implicit cast, returning null for null.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  public class FdVisitorsFullCadreAutoDTO
  {
      public int VisitorPhotoId { get; set; }

      /// <summary>
      /// Arrays are assigned by reference, so this object and the entity share the same byte
      /// buffers, and a change to the bytes in one shows in the other.
      /// </summary>
      public byte[] FullCadre { get; set; }

      public byte[] FullCadre2 { get; set; }

      public static implicit operator FdVisitorsFullCadreAutoDTO(FdVisitorsFullCadre entity)
      {
          if (entity == null) return null;
          return new FdVisitorsFullCadreAutoDTO
          {
              VisitorPhotoId = entity.VisitorPhotoId,
              FullCadre = entity.FullCadre,
              FullCadre2 = entity.FullCadre2
          };
      }

      public static implicit operator FdVisitorsFullCadre(FdVisitorsFullCadreAutoDTO entity)
      {
          if (entity == null) return null;
          return new FdVisitorsFullCadre
          {
              VisitorPhotoId = entity.VisitorPhotoId,
              FullCadre = entity.FullCadre,
              FullCadre2 = entity.FullCadre2
          };
      }
  }
}
