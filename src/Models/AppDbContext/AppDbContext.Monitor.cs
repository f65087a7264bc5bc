/*
 * Flat DTO for MonitorGatesEa records, with implicit conversions in both directions that copy the
 * six fields one for one; a null source converts to null rather than throwing.
 */
using System;

namespace Service.Models.AppDbContext;
public class MonitorGatesEaAutoDTO
{
// IdKey [uniqueidentifier] NOT NULL
// Id [bigint] NOT NULL
// InternalGuid [uniqueidentifier] NOT NULL
// GateId [uniqueidentifier] NOT NULL
// DateValue [datetime] NULL
// Uid [varchar] (32) NULL

    public System.Guid IdKey { get; set; }
    public long Id { get; set; }
    public System.Guid InternalGuid { get; set; }
    public System.Guid GateId { get; set; }
    /// <summary>
    /// Plain DateTime rather than DateTime?, so this DTO cannot hold an absent date.
    /// </summary>
    public System.DateTime DateValue { get; set; }
    public string Uid { get; set; }
    /// <summary>
    /// Each direction builds a new object, so setting a property on the result leaves the source
    /// unchanged.
    /// </summary>
    public static implicit operator MonitorGatesEaAutoDTO(MonitorGatesEa entity)
    {
        if (entity == null) { return null; }
        return new MonitorGatesEaAutoDTO
        {
            IdKey = entity.IdKey,
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            GateId = entity.GateId,
            DateValue = entity.DateValue,
            Uid = entity.Uid
        };
    }
    public static implicit operator MonitorGatesEa(MonitorGatesEaAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonitorGatesEa
        {
            IdKey = entity.IdKey,
            Id = entity.Id,
            InternalGuid = entity.InternalGuid,
            GateId = entity.GateId,
            DateValue = entity.DateValue,
            Uid = entity.Uid
        };
    }    
}
