/*
 * Converts MonStationsBanner to and from a DTO holding only its scalar columns; the Login
 * reference and the task collection are not carried over. Each implicit operator returns null for
 * null input and otherwise builds a new object field by field.
 */
namespace Service.Models.AppDbContext
{
    public class MonStationsBannerAutoDTO
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public System.DateTime DateCreated { get; set; }
        public System.DateTime? PeriodFrom { get; set; }
        public System.DateTime? PeriodTo { get; set; }
        public int Interval { get; set; }
        /// <summary>
        /// Image is copied by reference, not cloned. The DTO and the entity share one byte array,
        /// so writing into it through either object changes both.
        /// </summary>
        public byte[] Image { get; set; }
        public bool IsDeleted { get; set; }
        public int LoginId { get; set; }
        /// <summary>
        /// IsEnabled is a nullable bool and passes through unchanged; a null is not turned into
        /// false.
        /// </summary>
        public bool? IsEnabled { get; set; }
        public static implicit operator MonStationsBannerAutoDTO(MonStationsBanner entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsBannerAutoDTO
            {
                Id = entity.Id,
                Name = entity.Name,
                DateCreated = entity.DateCreated,
                PeriodFrom = entity.PeriodFrom,
                PeriodTo = entity.PeriodTo,
                Interval = entity.Interval,
                Image = entity.Image,
                IsDeleted = entity.IsDeleted,
                LoginId = entity.LoginId,
                IsEnabled = entity.IsEnabled,
            };
        }

        /// <summary>
        /// The new banner's MonStationsBannersTasks starts as an empty list and its Login as null,
        /// both from the entity's initializers.
        /// </summary>
        public static implicit operator MonStationsBanner(MonStationsBannerAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsBanner
            {
                Id = entity.Id,
                Name = entity.Name,
                DateCreated = entity.DateCreated,
                PeriodFrom = entity.PeriodFrom,
                PeriodTo = entity.PeriodTo,
                Interval = entity.Interval,
                Image = entity.Image,
                IsDeleted = entity.IsDeleted,
                LoginId = entity.LoginId,
                IsEnabled = entity.IsEnabled,
            };
        }
    }
}
