/*
 * Converts between the BkBookCaseSection entity and a flat object with the same four scalar
 * properties, using an implicit cast in each direction. Both casts map null to null and otherwise
 * build a new object, so a round trip keeps Id, Name, LibraryId and DateCreated and nothing else
 * the entity may hold.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class BkBookCaseSectionAutoDTO
  {
      public int Id { get; set; }

      public string Name { get; set; }

      public Guid LibraryId { get; set; }

      public DateTime DateCreated { get; set; }

      public static implicit operator BkBookCaseSectionAutoDTO(BkBookCaseSection entity)
      {
          if (entity == null) return null;
          return new BkBookCaseSectionAutoDTO
          {
              Id = entity.Id,
              Name = entity.Name,
              LibraryId = entity.LibraryId,
              DateCreated = entity.DateCreated
          };
      }

      public static implicit operator BkBookCaseSection(BkBookCaseSectionAutoDTO entity)
      {
          if (entity == null) return null;
          return new BkBookCaseSection
          {
              Id = entity.Id,
              Name = entity.Name,
              LibraryId = entity.LibraryId,
              DateCreated = entity.DateCreated
          };
      }
  }
}
