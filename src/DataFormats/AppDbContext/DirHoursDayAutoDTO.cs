/*
 * Copies the single HourValue of DirHoursDay into this object and back by implicit cast, and a
 * null source gives null.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  public class DirHoursDayAutoDTO
  {
      /// <summary>
      /// No range is checked, so any int passes through both casts unchanged.
      /// </summary>
      public int HourValue { get; set; }

      public static implicit operator DirHoursDayAutoDTO(DirHoursDay entity)
      {
          if (entity == null) return null;
          return new DirHoursDayAutoDTO
          {
              HourValue = entity.HourValue
          };
      }

      public static implicit operator DirHoursDay(DirHoursDayAutoDTO entity)
      {
          if (entity == null) return null;
          return new DirHoursDay
          {
              HourValue = entity.HourValue
          };
      }
  }
}
