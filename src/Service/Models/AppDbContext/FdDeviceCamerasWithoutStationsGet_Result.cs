/*
 * Carries one camera record: identity, owning device and channel, creation date, active flag,
 * address and three image settings. Every property is nullable, so any of them may arrive without
 * a value.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class FdDeviceCamerasWithoutStationsGet_Result
{
    public int? ID { get; set; }

    public string? Name { get; set; }

    public int? DeviceID { get; set; }

    public int? ChannelNo { get; set; }

    public DateTime? DateCreated { get; set; }

    public bool? IsActive { get; set; }

    public string? IP { get; set; }

    public int? Brightness { get; set; }

    public int? Contrast { get; set; }

    public int? Sharpness { get; set; }
}
