/*
 * Describes a child unit: identity, creation date, name, serial number, controller address, last
 * alive time, type, and owning library id and name. It also holds the unit's cell count, cell
 * state, cell shift and storage time.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItSafeKeeperChildsGet_Result
{
    public Guid? ID { get; set; }

    public DateTime? DateCreated { get; set; }

    public string? Name { get; set; }

    public int? CellsCount { get; set; }

    public string? SerialNumber { get; set; }

    /// <summary>
    /// A long?, a wider type than the int? CellsCount beside it.
    /// </summary>
    public long? CellsState { get; set; }

    public string? ControllerIP { get; set; }

    public DateTime? LastDateAlive { get; set; }

    public int? IsOnline { get; set; }

    public int? SafeKeeperTypeID { get; set; }

    public Guid? LibraryID { get; set; }

    public string? LibraryName { get; set; }

    public int? CellShift { get; set; }

    public int? StorageTime { get; set; }
}
