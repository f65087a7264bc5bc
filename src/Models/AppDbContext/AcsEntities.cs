/*
 * Entity classes for an access-control model. Direction types and entrances each hold a collection
 * of zones, readers belong to a reader type and own antennas, and each antenna ties one reader
 * port number to one zone and one reader. An event history row points at an antenna only
 * optionally. Required navigations start as null! and collections start empty, so a newly created
 * entity has an empty collection instead of null.
 */
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class AcsDirectionType
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public virtual ICollection<AcsZone> AcsZones { get; set; } = [];
}

public class AcsEntrance
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public Guid LibraryId { get; set; }

    public virtual LibLibrary Library { get; set; } = null!;

    public virtual ICollection<AcsZone> AcsZones { get; set; } = [];
}

public class AcsReadersType
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int PortsCount { get; set; }

    public virtual ICollection<AcsReader> AcsReaders { get; set; } = [];
}

public class AcsReader
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int ReaderTypeId { get; set; }

    public string? IpAddress { get; set; }

    public int? Port { get; set; }

    public int IsOnline { get; set; }

    public virtual AcsReadersType ReaderType { get; set; } = null!;

    public virtual ICollection<AcsReaderAntenna> AcsReaderAntennas { get; set; } = [];
}

public class AcsReaderAntenna
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public int ReaderPortNumber { get; set; }

    public int ZoneId { get; set; }

    public int ReaderId { get; set; }

    public virtual AcsZone Zone { get; set; } = null!;

    public virtual AcsReader Reader { get; set; } = null!;
}

public class AcsEventsHistory
{
    public int Id { get; set; }

    public DateTime EventDate { get; set; }

    public string? RfidCode { get; set; }

    public string? ClientName { get; set; }

    /// <summary>
    /// Nullable, so a history row may have no antenna, and Antenna then stays null.
    /// </summary>
    public int? AntennaId { get; set; }

    public virtual AcsReaderAntenna? Antenna { get; set; }
}
