/*
 * Copies VisitorPhotoId and the eleven int attributes of FdVisitorsValue into a flat object and
 * back by implicit cast. Each cast returns null for a null argument and otherwise a new instance,
 * and the VisitorPhoto navigation is not copied, so the rebuilt entity carries only the key.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  public class FdVisitorsValueAutoDTO
  {
      /// <summary>
      /// Copied like the other fields, this is the only link back to the photo on this object.
      /// </summary>
      public int VisitorPhotoId { get; set; }

      public int Age { get; set; }

      public int Attraction { get; set; }

      public int Beard { get; set; }

      public int Emotion { get; set; }

      public int Eyes { get; set; }

      public int Glasses { get; set; }

      public int Mask { get; set; }

      public int Mouth { get; set; }

      public int Similarity { get; set; }

      public int Race { get; set; }

      public int Sex { get; set; }

      public static implicit operator FdVisitorsValueAutoDTO(FdVisitorsValue entity)
      {
          if (entity == null) return null;
          // Fields are assigned one by one, so a property added to the entity is not carried until
          // it is also added here and in the reverse cast.
          return new FdVisitorsValueAutoDTO
          {
              VisitorPhotoId = entity.VisitorPhotoId,
              Age = entity.Age,
              Attraction = entity.Attraction,
              Beard = entity.Beard,
              Emotion = entity.Emotion,
              Eyes = entity.Eyes,
              Glasses = entity.Glasses,
              Mask = entity.Mask,
              Mouth = entity.Mouth,
              Similarity = entity.Similarity,
              Race = entity.Race,
              Sex = entity.Sex
          };
      }

      public static implicit operator FdVisitorsValue(FdVisitorsValueAutoDTO entity)
      {
          if (entity == null) return null;
          return new FdVisitorsValue
          {
              VisitorPhotoId = entity.VisitorPhotoId,
              Age = entity.Age,
              Attraction = entity.Attraction,
              Beard = entity.Beard,
              Emotion = entity.Emotion,
              Eyes = entity.Eyes,
              Glasses = entity.Glasses,
              Mask = entity.Mask,
              Mouth = entity.Mouth,
              Similarity = entity.Similarity,
              Race = entity.Race,
              Sex = entity.Sex
          };
      }
  }
}
