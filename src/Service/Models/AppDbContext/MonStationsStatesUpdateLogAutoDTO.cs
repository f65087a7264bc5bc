/*
 * Converts MonStationsStatesUpdateLog to and from a DTO with the same DateCreated and Sn values
 * through implicit operators.
 */
using System;

namespace Service.Models.AppDbContext
{
    public class MonStationsStatesUpdateLogAutoDTO
    {
        public System.DateTime DateCreated { get; set; }
        public string Sn { get; set; }
        public static implicit operator MonStationsStatesUpdateLogAutoDTO(MonStationsStatesUpdateLog entity)
        {
            // This check and its twin below let a null convert to null without throwing, in either
            // direction.
            if (entity == null)
            {
                return null;
            }

            return new MonStationsStatesUpdateLogAutoDTO
            {
                DateCreated = entity.DateCreated,
                Sn = entity.Sn,
            };
        }

        public static implicit operator MonStationsStatesUpdateLog(MonStationsStatesUpdateLogAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new MonStationsStatesUpdateLog
            {
                DateCreated = entity.DateCreated,
                Sn = entity.Sn,
            };
        }
    }
}
