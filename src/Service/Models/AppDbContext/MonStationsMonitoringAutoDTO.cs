/*
 * Maps MonStationsMonitoring to and from a DTO with Id, DateCreated and StationId. The implicit
 * operators return null for null and copy values into a new object.
 */
using System;

namespace Service.Models.AppDbContext
{
    public class MonStationsMonitoringAutoDTO
    {
        public int Id { get; set; }
        public System.DateTime DateCreated { get; set; }
        public System.Guid StationId { get; set; }
        public static implicit operator MonStationsMonitoringAutoDTO(MonStationsMonitoring entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsMonitoringAutoDTO
            {
                Id = entity.Id,
                DateCreated = entity.DateCreated,
                StationId = entity.StationId,
            };
        }

        /// <summary>
        /// Converting back gives a MonStationsMonitoring whose Station reference is null, so only
        /// StationId identifies the station.
        /// </summary>
        public static implicit operator MonStationsMonitoring(MonStationsMonitoringAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsMonitoring
            {
                Id = entity.Id,
                DateCreated = entity.DateCreated,
                StationId = entity.StationId,
            };
        }
    }
}
