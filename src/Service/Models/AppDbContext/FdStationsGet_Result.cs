/*
 * Describes a station keyed by a Guid, with its name, numeric type plus type name, serial string
 * and linked camera id.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class FdStationsGet_Result
{
    public Guid? ID { get; set; }

    public string? Name { get; set; }

    public int? StationTypeID { get; set; }

    public string? StationTypeName { get; set; }

    public string? SN { get; set; }

    public int? DeviceCameraID { get; set; }
}
