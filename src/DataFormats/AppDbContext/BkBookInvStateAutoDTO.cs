/*
 * Converts a BkBookInvState to and from a two-field object holding Id and Name, and null converts
 * to null in either direction.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  public class BkBookInvStateAutoDTO
  {
      public int Id { get; set; }

      public string Name { get; set; }

      public static implicit operator BkBookInvStateAutoDTO(BkBookInvState entity)
      {
          if (entity == null) return null;
          return new BkBookInvStateAutoDTO
          {
              Id = entity.Id,
              Name = entity.Name
          };
      }

      public static implicit operator BkBookInvState(BkBookInvStateAutoDTO entity)
      {
          if (entity == null) return null;
          // The rebuilt entity starts with an empty BkHistories list, since this object carries no
          // history.
          return new BkBookInvState
          {
              Id = entity.Id,
              Name = entity.Name
          };
      }
  }
}
