/*
 * Converts BkHistory to and from a flat object holding its six key and date fields, by implicit
 * cast in each direction; a null input yields null.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class BkHistoryAutoDTO
  {
      public int Id { get; set; }

      public DateTime DateCreated { get; set; }

      public int BookId { get; set; }

      public int InvStateId { get; set; }

      /// <summary>
      /// Nullable like the entity, so a missing executor stays null through both casts.
      /// </summary>
      public int? ExecutorId { get; set; }

      public Guid BookCellId { get; set; }

      public static implicit operator BkHistoryAutoDTO(BkHistory entity)
      {
          if (entity == null) return null;
          return new BkHistoryAutoDTO
          {
              Id = entity.Id,
              DateCreated = entity.DateCreated,
              BookId = entity.BookId,
              InvStateId = entity.InvStateId,
              ExecutorId = entity.ExecutorId,
              BookCellId = entity.BookCellId
          };
      }

      public static implicit operator BkHistory(BkHistoryAutoDTO entity)
      {
          if (entity == null) return null;
          // The four navigation properties of the new BkHistory stay null and only their key
          // fields are set, so code that needs Book or BookCell has to load them separately.
          return new BkHistory
          {
              Id = entity.Id,
              DateCreated = entity.DateCreated,
              BookId = entity.BookId,
              InvStateId = entity.InvStateId,
              ExecutorId = entity.ExecutorId,
              BookCellId = entity.BookCellId
          };
      }
  }
}
