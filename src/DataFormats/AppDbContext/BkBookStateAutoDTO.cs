/*
 * Two implicit casts move Id and Name between BkBookState and this object, and a null source gives
 * null.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  public class BkBookStateAutoDTO
  {
      public int Id { get; set; }

      public string Name { get; set; }

      public static implicit operator BkBookStateAutoDTO(BkBookState entity)
      {
          if (entity == null) return null;
          return new BkBookStateAutoDTO
          {
              Id = entity.Id,
              Name = entity.Name
          };
      }

      public static implicit operator BkBookState(BkBookStateAutoDTO entity)
      {
          if (entity == null) return null;
          // BkBooks on the result is the empty list from the BkBookState constructor.
          return new BkBookState
          {
              Id = entity.Id,
              Name = entity.Name
          };
      }
  }
}
