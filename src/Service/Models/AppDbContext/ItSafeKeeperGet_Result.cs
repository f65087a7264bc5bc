/*
 * Holds a unit's Guid, name and type, plus its cell settings: count, shift, storage time and a
 * long cell state value.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItSafeKeeperGet_Result
{
    public Guid? ID { get; set; }

    public string? Name { get; set; }

    public int? CellsCount { get; set; }

    public long? CellsState { get; set; }

    public int? SafeKeeperTypeID { get; set; }

    public int? CellShift { get; set; }

    public int? StorageTime { get; set; }
}
