/*
 * Wraps the single DayValue of DirDay in a flat object and back through implicit casts, with null
 * mapping to null.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class DirDayAutoDTO
  {
      /// <summary>
      /// Copied as the same DateTime value, including its Kind and time of day.
      /// </summary>
      public DateTime DayValue { get; set; }

      public static implicit operator DirDayAutoDTO(DirDay entity)
      {
          if (entity == null) return null;
          return new DirDayAutoDTO
          {
              DayValue = entity.DayValue
          };
      }

      public static implicit operator DirDay(DirDayAutoDTO entity)
      {
          if (entity == null) return null;
          return new DirDay
          {
              DayValue = entity.DayValue
          };
      }
  }
}
