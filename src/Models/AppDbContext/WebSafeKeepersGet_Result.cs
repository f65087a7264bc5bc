/*
 * Holds one result row for a safe keeper: its identity, cell totals, serial number, network
 * address, online status, type and library. All properties are nullable.
 */
using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// RFID ячейки (киоски)
/// </summary>
public partial class WebSafeKeepersGet_Result
{

    public Guid? ID { get; set; }

    public DateTime? DateCreated { get; set; }

    public string? Name { get; set; }

    public int? CellsCount { get; set; }

    public string? SerialNumber { get; set; }

    /// <summary>
    /// CellsState is a long? that holds more than a count, and this class does not interpret it.
    /// </summary>
    public long? CellsState { get; set; }

    public string? IPAddress { get; set; }

    public DateTime? LastUpdate { get; set; }

    public bool? IsOnline { get; set; }

    public int? TypeID { get; set; }

    public string? TypeName { get; set; }

    public Guid? LibraryID { get; set; }

    public string? LibraryName { get; set; }

    public int? CellShift { get; set; }

    /// <summary>
    /// BusyCellsCount and VacantCellsCount are kept as given, and nothing here checks that they add
    /// up to CellsCount.
    /// </summary>
    public int? BusyCellsCount { get; set; }

    public int? VacantCellsCount { get; set; }
}
