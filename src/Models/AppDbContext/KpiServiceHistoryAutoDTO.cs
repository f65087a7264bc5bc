/*
 * Flat copy of the id, the date and the three linked ids of a KpiServiceHistory, with implicit
 * conversions both ways that return null for null input.
 */
using System;

namespace Service.Models.AppDbContext;

public class KpiServiceHistoryAutoDTO
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public int LoginId { get; set; }

    public int? ReaderId { get; set; }

    public int ServiceId { get; set; }

    /// <summary>
    /// The Login, Reader and Service objects are not read, so only their ids reach the DTO, and a
    /// null ReaderId stays null.
    /// </summary>
    public static implicit operator KpiServiceHistoryAutoDTO(KpiServiceHistory entity)
    {
        if (entity == null)
            return null;

        return new KpiServiceHistoryAutoDTO
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            LoginId = entity.LoginId,
            ReaderId = entity.ReaderId,
            ServiceId = entity.ServiceId
        };
    }

    /// <summary>
    /// Converting back gives an entity whose three references are null even when their ids are set.
    /// </summary>
    public static implicit operator KpiServiceHistory(KpiServiceHistoryAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new KpiServiceHistory
        {
            Id = entity.Id,
            DateCreated = entity.DateCreated,
            LoginId = entity.LoginId,
            ReaderId = entity.ReaderId,
            ServiceId = entity.ServiceId
        };
    }
}
