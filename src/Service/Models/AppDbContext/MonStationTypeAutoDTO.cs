/*
 * Maps MonStationType to and from a flat Id and Name pair through implicit operators, returning
 * null for null input.
 */
namespace Service.Models.AppDbContext
{
    public class MonStationTypeAutoDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public static implicit operator MonStationTypeAutoDTO(MonStationType entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationTypeAutoDTO
            {
                Id = entity.Id,
                Name = entity.Name,
            };
        }

        /// <summary>
        /// The entity built here gets an empty MonStations list from its initializer, since the DTO
        /// carries no stations.
        /// </summary>
        public static implicit operator MonStationType(MonStationTypeAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationType
            {
                Id = entity.Id,
                Name = entity.Name,
            };
        }
    }
}
