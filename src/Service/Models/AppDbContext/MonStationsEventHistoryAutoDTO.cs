/*
 * Converts MonStationsEventHistory to and from a DTO of its scalar fields, leaving out the Event
 * and Station references. Both implicit operators return null for a null source and otherwise copy
 * each field into a new object.
 */
using System;

namespace Service.Models.AppDbContext
{
    public class MonStationsEventHistoryAutoDTO
    {
        public int Id { get; set; }
        public System.Guid StationId { get; set; }
        public System.DateTime DateEvent { get; set; }
        public int EventId { get; set; }
        public string? Message { get; set; }
        /// <summary>
        /// Count and PairId are nullable ints copied as is, so an absent value stays null rather
        /// than becoming 0.
        /// </summary>
        public int? Count { get; set; }
        public string? UserCode { get; set; }
        public int? PairId { get; set; }
        public static implicit operator MonStationsEventHistoryAutoDTO(MonStationsEventHistory entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsEventHistoryAutoDTO
            {
                Id = entity.Id,
                StationId = entity.StationId,
                DateEvent = entity.DateEvent,
                EventId = entity.EventId,
                Message = entity.Message,
                Count = entity.Count,
                UserCode = entity.UserCode,
                PairId = entity.PairId,
            };
        }

        /// <summary>
        /// The entity built here has Event and Station set to null by its initializers. EventId and
        /// StationId are the only link to them.
        /// </summary>
        public static implicit operator MonStationsEventHistory(MonStationsEventHistoryAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsEventHistory
            {
                Id = entity.Id,
                StationId = entity.StationId,
                DateEvent = entity.DateEvent,
                EventId = entity.EventId,
                Message = entity.Message,
                Count = entity.Count,
                UserCode = entity.UserCode,
                PairId = entity.PairId,
            };
        }
    }
}
