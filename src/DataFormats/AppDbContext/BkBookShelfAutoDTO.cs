/*
 * Implicit casts copy Id, Name, BookCaseId and DateCreated between BkBookShelf and this flat
 * object, returning null for null and a new instance otherwise.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class BkBookShelfAutoDTO
  {
      public int Id { get; set; }

      public string Name { get; set; }

      public int BookCaseId { get; set; }

      public DateTime DateCreated { get; set; }

      public static implicit operator BkBookShelfAutoDTO(BkBookShelf entity)
      {
          if (entity == null) return null;
          return new BkBookShelfAutoDTO
          {
              Id = entity.Id,
              Name = entity.Name,
              BookCaseId = entity.BookCaseId,
              DateCreated = entity.DateCreated
          };
      }

      public static implicit operator BkBookShelf(BkBookShelfAutoDTO entity)
      {
          if (entity == null) return null;
          // Only scalars cross over: BookCase stays null and BkBookCells is the empty list set by
          // the BkBookShelf constructor, so the result holds no cells even if the source shelf had
          // some.
          return new BkBookShelf
          {
              Id = entity.Id,
              Name = entity.Name,
              BookCaseId = entity.BookCaseId,
              DateCreated = entity.DateCreated
          };
      }
  }
}
