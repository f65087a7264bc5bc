/*
 * Copies all six scalar fields of BkBooksCache into a flat object and back through implicit casts,
 * leaving out the Library navigation; null maps to null in both directions.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class BkBooksCacheAutoDTO
  {
      public string BookCode { get; set; }

      public Guid LibraryId { get; set; }

      public DateTime DateCreated { get; set; }

      public DateTime DateLastUpdate { get; set; }

      /// <summary>
      /// Nullable like the entity, so a null here survives both casts instead of turning into
      /// DateTime's default value.
      /// </summary>
      public DateTime? DateChecked { get; set; }

      /// <summary>
      /// IsChecked is copied as is; neither cast derives it from DateChecked or the other way
      /// round.
      /// </summary>
      public bool IsChecked { get; set; }

      public static implicit operator BkBooksCacheAutoDTO(BkBooksCache entity)
      {
          if (entity == null) return null;
          return new BkBooksCacheAutoDTO
          {
              BookCode = entity.BookCode,
              LibraryId = entity.LibraryId,
              DateCreated = entity.DateCreated,
              DateLastUpdate = entity.DateLastUpdate,
              DateChecked = entity.DateChecked,
              IsChecked = entity.IsChecked
          };
      }

      public static implicit operator BkBooksCache(BkBooksCacheAutoDTO entity)
      {
          if (entity == null) return null;
          return new BkBooksCache
          {
              BookCode = entity.BookCode,
              LibraryId = entity.LibraryId,
              DateCreated = entity.DateCreated,
              DateLastUpdate = entity.DateLastUpdate,
              DateChecked = entity.DateChecked,
              IsChecked = entity.IsChecked
          };
      }
  }
}
