/*
 * Flat mirror of the fourteen scalar properties of Internal, with implicit conversions in both
 * directions that return null for null input and otherwise build a new object field by field. The
 * Owners collection is not part of the copy, so turning a DTO back into Internal gives an entity
 * with an empty Owners list. Because the copy is plain assignment, the five long Last...Id values,
 * the nullable dates, PaymentDemoMode and IsReaderForInternal pass through unchanged.
 */
using System;

namespace Service.Models.AppDbContext;

public class InternalAutoDTO
{
    public Guid Id { get; set; }

    public DateTime? PaymentDate { get; set; }

    public int? PaymentDemoMode { get; set; }

    public long LastDeviceDataId { get; set; }

    public long LastGateEventsId { get; set; }

    public long LastGateAlarmsId { get; set; }

    public long LastGateCountersId { get; set; }

    public long LastStationEventsId { get; set; }

    public DateTime? DateBp { get; set; }

    public string NameText { get; set; }

    public DateTime DateCreated { get; set; }

    public string Comment { get; set; }

    public int? FirmId { get; set; }

    public bool IsReaderForInternal { get; set; }

    /// <summary>
    /// Example: an Internal with LastGateEventsId 1200 and FirmId null converts to a DTO with
    /// LastGateEventsId 1200 and FirmId null; nothing is recomputed or checked.
    /// </summary>
    public static implicit operator InternalAutoDTO(Internal entity)
    {
        if (entity == null)
            return null;

        return new InternalAutoDTO
        {
            Id = entity.Id,
            PaymentDate = entity.PaymentDate,
            PaymentDemoMode = entity.PaymentDemoMode,
            LastDeviceDataId = entity.LastDeviceDataId,
            LastGateEventsId = entity.LastGateEventsId,
            LastGateAlarmsId = entity.LastGateAlarmsId,
            LastGateCountersId = entity.LastGateCountersId,
            LastStationEventsId = entity.LastStationEventsId,
            DateBp = entity.DateBp,
            NameText = entity.NameText,
            DateCreated = entity.DateCreated,
            Comment = entity.Comment,
            FirmId = entity.FirmId,
            IsReaderForInternal = entity.IsReaderForInternal
        };
    }

    /// <summary>
    /// A new Internal is created, so editing the result leaves any Internal instance the DTO came
    /// from untouched.
    /// </summary>
    public static implicit operator Internal(InternalAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new Internal
        {
            Id = entity.Id,
            PaymentDate = entity.PaymentDate,
            PaymentDemoMode = entity.PaymentDemoMode,
            LastDeviceDataId = entity.LastDeviceDataId,
            LastGateEventsId = entity.LastGateEventsId,
            LastGateAlarmsId = entity.LastGateAlarmsId,
            LastGateCountersId = entity.LastGateCountersId,
            LastStationEventsId = entity.LastStationEventsId,
            DateBp = entity.DateBp,
            NameText = entity.NameText,
            DateCreated = entity.DateCreated,
            Comment = entity.Comment,
            FirmId = entity.FirmId,
            IsReaderForInternal = entity.IsReaderForInternal
        };
    }
}
