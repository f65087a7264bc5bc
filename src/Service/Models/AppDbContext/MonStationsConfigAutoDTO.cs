/*
 * Maps MonStationsConfig to and from a DTO with the same three fields. Each implicit operator
 * copies them into a new object and maps null to null.
 */
using System;

namespace Service.Models.AppDbContext
{
    public class MonStationsConfigAutoDTO
    {
        public System.Guid StationId { get; set; }
        /// <summary>
        /// Config is a string, so the copy shares the same immutable text. Its contents are not
        /// parsed or validated here.
        /// </summary>
        public string Config { get; set; }
        public System.DateTime DateCreated { get; set; }
        public static implicit operator MonStationsConfigAutoDTO(MonStationsConfig entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsConfigAutoDTO
            {
                StationId = entity.StationId,
                Config = entity.Config,
                DateCreated = entity.DateCreated,
            };
        }

        public static implicit operator MonStationsConfig(MonStationsConfigAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsConfig
            {
                StationId = entity.StationId,
                Config = entity.Config,
                DateCreated = entity.DateCreated,
            };
        }
    }
}
