/*
 * Two implicit casts copy Id and ColorHtml between DirColor and this object; each returns null for
 * null and otherwise a new instance.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  public class DirColorAutoDTO
  {
      public int Id { get; set; }

      /// <summary>
      /// The string is copied verbatim, with no format check.
      /// </summary>
      public string ColorHtml { get; set; }

      public static implicit operator DirColorAutoDTO(DirColor entity)
      {
          if (entity == null) return null;
          return new DirColorAutoDTO
          {
              Id = entity.Id,
              ColorHtml = entity.ColorHtml
          };
      }

      public static implicit operator DirColor(DirColorAutoDTO entity)
      {
          if (entity == null) return null;
          return new DirColor
          {
              Id = entity.Id,
              ColorHtml = entity.ColorHtml
          };
      }
  }
}
