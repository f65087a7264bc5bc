using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

/// <summary>
/// Station row with links to its library, station type and related voice and monitoring records. A
/// Y in the column list marks a nullable column, and the property types follow that.
/// </summary>
public class MonStation
{
    //Id [uniqueidentifier]
    //DateCreated datetime
    //Name nvarchar(MAX)
    //StationTypeId int
    //LastUpdate datetime Y
    //SN nvarchar(MAX) Y
    //DeviceCameraId int Y
    //LibraryId uniqueidentifier
    //MonitorPart1 datetime Y
    //MonitorPart2 datetime Y
    //MonitorPart3 datetime Y
    //MonitorPart4 datetime Y
    //MonitorPart5 datetime Y
    //MonitorPart6 datetime Y
    //MonitorPart7 datetime Y
    //MonitorPart8 datetime Y
    //MonitorPart9 datetime Y
    //Coordinates nvarchar(120) Y
    //IP nvarchar(90) Y
    //MonitorPart10 datetime Y
    //MonitorPart11 datetime Y
    public System.Guid Id { get; set; }

    public System.DateTime DateCreated { get; set; }

    public string Name { get; set; }

    public int StationTypeId { get; set; }

    public DateTime? LastUpdate { get; set; }

    /// <summary>
    /// Maps the SN column. Only the letter case differs from the column name.
    /// </summary>
    public string Sn { get; set; }

    /// <summary>
    /// Nullable because DeviceCameraId is marked Y. A station may have no camera.
    /// </summary>
    public int? DeviceCameraId { get; set; }

    public System.Guid LibraryId { get; set; }
    /// <summary>
    /// MonitorPart1 to MonitorPart11 are independent nullable timestamps. Parts 10 and 11 come
    /// after Coordinates and Ip, in the same order as the column list.
    /// </summary>
    public DateTime? MonitorPart1 { get; set; }
    public DateTime? MonitorPart2 { get; set; }
    public DateTime? MonitorPart3 { get; set; }
    public DateTime? MonitorPart4 { get; set; }
    public DateTime? MonitorPart5 { get; set; }
    public DateTime? MonitorPart6 { get; set; }
    public DateTime? MonitorPart7 { get; set; }
    public DateTime? MonitorPart8 { get; set; }
    public DateTime? MonitorPart9 { get; set; }
    public string Coordinates { get; set; }
    public string Ip { get; set; }
    public DateTime? MonitorPart10 { get; set; }
    public DateTime? MonitorPart11 { get; set; }

    /// <summary>
    /// A single related settings record, which may be null. The collections below never start as
    /// null.
    /// </summary>
    public virtual GptVoiceAssistantSetting GptVoiceAssistantSetting { get; set; }

    /// <summary>
    /// Every collection starts as an empty list, so a newly built station exposes empty, non-null
    /// collections.
    /// </summary>
    public virtual ICollection<GptVoiceInteraction> GptVoiceInteractions { get; set; } = new List<GptVoiceInteraction>();

    public virtual ICollection<GptVoiceTemplateStation> GptVoiceTemplateStations { get; set; } = new List<GptVoiceTemplateStation>();

    public virtual LibLibrary Library { get; set; }

    public virtual ICollection<MonBookShelvesStat> MonBookShelvesStats { get; set; } = new List<MonBookShelvesStat>();

    public virtual ICollection<MonStationsBannersTask> MonStationsBannersTasks { get; set; } = new List<MonStationsBannersTask>();

    public virtual ICollection<MonStationsEventHistory> MonStationsEventHistories { get; set; } = new List<MonStationsEventHistory>();

    public virtual ICollection<MonStationsMonitoring> MonStationsMonitorings { get; set; } = new List<MonStationsMonitoring>();

    public virtual MonStationType StationType { get; set; }
}
