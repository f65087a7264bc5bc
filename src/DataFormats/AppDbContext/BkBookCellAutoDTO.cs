/*
 * Maps a BkBookCell to and from a flat object that carries only its Guid Id, Number, BookShelfId
 * and DateCreated, through two implicit casts that each return null for null input.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class BkBookCellAutoDTO
  {
      public Guid Id { get; set; }

      public int Number { get; set; }

      public int BookShelfId { get; set; }

      public DateTime DateCreated { get; set; }

      public static implicit operator BkBookCellAutoDTO(BkBookCell entity)
      {
          if (entity == null) return null;
          return new BkBookCellAutoDTO
          {
              Id = entity.Id,
              Number = entity.Number,
              BookShelfId = entity.BookShelfId,
              DateCreated = entity.DateCreated
          };
      }

      public static implicit operator BkBookCell(BkBookCellAutoDTO entity)
      {
          if (entity == null) return null;
          // The new cell gets empty BkBooks and BkHistories lists from its constructor and a null
          // BookShelf, so navigation data is not restored here.
          return new BkBookCell
          {
              Id = entity.Id,
              Number = entity.Number,
              BookShelfId = entity.BookShelfId,
              DateCreated = entity.DateCreated
          };
      }
  }
}
