/*
 * Holds one Internal record keyed by a Guid, with payment fields, five long Last...Id values,
 * NameText, a comment, an optional firm id and a list of Owner objects that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class Internal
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

    /// <summary>
    /// DateCreated is not nullable, so a new instance that never sets it holds DateTime.MinValue.
    /// </summary>
    public DateTime DateCreated { get; set; }

    public string Comment { get; set; }

    public int? FirmId { get; set; }

    public bool IsReaderForInternal { get; set; }

    public virtual ICollection<Owner> Owners { get; set; } = new List<Owner>();
}
