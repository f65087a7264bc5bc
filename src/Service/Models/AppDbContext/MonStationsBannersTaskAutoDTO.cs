/*
 * Converts MonStationsBannersTask to and from a DTO with its three keys and creation date. The
 * implicit operators return null for null input.
 */
using System;

namespace Service.Models.AppDbContext
{
    public class MonStationsBannersTaskAutoDTO
    {
        public int BannerId { get; set; }
        public System.Guid StationId { get; set; }
        public System.DateTime DateCreated { get; set; }
        public System.Guid OwnerId { get; set; }
        public static implicit operator MonStationsBannersTaskAutoDTO(MonStationsBannersTask entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsBannersTaskAutoDTO
            {
                BannerId = entity.BannerId,
                StationId = entity.StationId,
                DateCreated = entity.DateCreated,
                OwnerId = entity.OwnerId,
            };
        }

        /// <summary>
        /// The entity built from a DTO has its Banner, Owner and Station references set to null by
        /// their initializers. Only the key values identify the related rows.
        /// </summary>
        public static implicit operator MonStationsBannersTask(MonStationsBannersTaskAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsBannersTask
            {
                BannerId = entity.BannerId,
                StationId = entity.StationId,
                DateCreated = entity.DateCreated,
                OwnerId = entity.OwnerId,
            };
        }
    }
}
