/*
 * Implicit casts carry Id, ColorId, LibraryId, Coordinates and DateCreated between BkEnvironment
 * and this object, returning null for a null argument.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;

  public class BkEnvironmentAutoDTO
  {
      public int Id { get; set; }

      public int ColorId { get; set; }

      public Guid LibraryId { get; set; }

      /// <summary>
      /// The coordinates string is passed through unparsed, so its format is whatever the caller
      /// stored.
      /// </summary>
      public string Coordinates { get; set; }

      public DateTime DateCreated { get; set; }

      public static implicit operator BkEnvironmentAutoDTO(BkEnvironment entity)
      {
          if (entity == null) return null;
          return new BkEnvironmentAutoDTO
          {
              Id = entity.Id,
              ColorId = entity.ColorId,
              LibraryId = entity.LibraryId,
              Coordinates = entity.Coordinates,
              DateCreated = entity.DateCreated
          };
      }

      public static implicit operator BkEnvironment(BkEnvironmentAutoDTO entity)
      {
          if (entity == null) return null;
          // Library on the resulting entity is left null; only the LibraryId key is set.
          return new BkEnvironment
          {
              Id = entity.Id,
              ColorId = entity.ColorId,
              LibraryId = entity.LibraryId,
              Coordinates = entity.Coordinates,
              DateCreated = entity.DateCreated
          };
      }
  }
}
