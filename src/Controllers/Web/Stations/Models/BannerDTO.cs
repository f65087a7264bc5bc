using System;

namespace Service.Controllers.Web.Stations.Models
{
    public class BannerDTO
    {
        /// <summary>
        /// Id
        /// </summary> 
        public int? ID { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Дата и время начала показа баннеров
        /// </summary>
        public DateTime? PeriodFrom { get; set; }
        /// <summary>
        /// Дата и время окончания показа баннеров
        /// </summary>
        public DateTime? PeriodTo { get; set; }
        /// <summary>
        /// Интервал смены показа баннеров в секундах
        /// </summary>
        public int? Interval { get; set; }
        /// <summary>
        /// Изображение для баннера
        /// </summary>
        public byte[] Image { get; set; }
        public bool? IsDeleted { get; set; }
        public bool? IsEnabled { get; set; }
        public DateTime? DateCreated { get; set; }
    }
}
