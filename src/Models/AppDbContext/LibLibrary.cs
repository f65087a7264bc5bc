/*
 * Describes a library with its naming, contact and address text, creation date, an owner, and
 * fifteen collections of related objects such as entrances, bookcases, books, devices, gates,
 * services and stations, each starting as an empty list. The scalar fields also include
 * TagServiceCount with a string TagServiceCountHash, a Ts int, an optional FirmId and a comment.
 */
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class LibLibrary
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Fullname { get; set; }

    public string Manager { get; set; }

    public string Phone { get; set; }

    public string Address { get; set; }

    public DateTime DateCreated { get; set; }

    /// <summary>
    /// Nothing in this class ties TagServiceCountHash to TagServiceCount; each is a plain property
    /// set on its own.
    /// </summary>
    public int TagServiceCount { get; set; }

    public string TagServiceCountHash { get; set; }

    /// <summary>
    /// OwnerId is a non-nullable Guid, so every library holds an owner id, kept alongside the Owner
    /// reference below.
    /// </summary>
    public Guid OwnerId { get; set; }

    /// <summary>
    /// The collections start as empty lists, so code can add to them or loop over them on a new
    /// instance without a null check.
    /// </summary>
    public virtual ICollection<AcsEntrance> AcsEntrances { get; set; } = new List<AcsEntrance>();

    public virtual ICollection<BkBackground> BkBackgrounds { get; set; } = new List<BkBackground>();

    public virtual ICollection<BkBookCaseSection> BkBookCaseSections { get; set; } = new List<BkBookCaseSection>();

    public virtual ICollection<BkBookCase> BkBookCases { get; set; } = new List<BkBookCase>();

    public virtual ICollection<BkBooksCache> BkBooksCaches { get; set; } = new List<BkBooksCache>();

    public virtual ICollection<BkEnvironment> BkEnvironments { get; set; } = new List<BkEnvironment>();

    public virtual ICollection<FdDevice> FdDevices { get; set; } = new List<FdDevice>();

    public virtual ICollection<GptVoiceInteraction> GptVoiceInteractions { get; set; } = new List<GptVoiceInteraction>();

    public virtual ICollection<GptVoiceResponseTemplate> GptVoiceResponseTemplates { get; set; } = new List<GptVoiceResponseTemplate>();

    public virtual ICollection<KpiService> KpiServices { get; set; } = new List<KpiService>();

    public virtual ICollection<LibBook> LibBooks { get; set; } = new List<LibBook>();

    public virtual ICollection<MonDevice> MonDevices { get; set; } = new List<MonDevice>();

    public virtual ICollection<MonGate> MonGates { get; set; } = new List<MonGate>();

    public virtual ICollection<MonService> MonServices { get; set; } = new List<MonService>();

    public virtual ICollection<MonStation> MonStations { get; set; } = new List<MonStation>();

    public virtual Owner Owner { get; set; }

    /// <summary>
    /// Ts, FirmId and Comment sit after the relation properties, but they are plain scalar fields
    /// that LibLibraryAutoDTO copies like the others.
    /// </summary>
    public int Ts { get; set; }

    public int? FirmId { get; set; }

    public string Comment { get; set; }
}
