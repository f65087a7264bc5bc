/*
 * Describes one safekeeper unit: its cell count, network addresses, type, cell numbering shift and
 * storage time. It also has collections of the histories, orders, badge links, storage cells and
 * vending records that refer to it. All of these collections start as empty lists, not null.
 */
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

/// <summary>
/// Библиомат
/// </summary>
public class SkSafekeeper
{
    public Guid Id { get; set; }

    public DateTime DateCreated { get; set; }

    public int CellsCount { get; set; }

    /// <summary>
    /// Nullable, so having no state value stays distinct from a stored zero.
    /// </summary>
    public long? CellsState { get; set; }

    public string? IpAddress { get; set; }

    public bool IsDeleted { get; set; }

    /// <summary>
    /// Тип библиомата
    /// </summary>
    public int SafeKeeperTypeId { get; set; }

    /// <summary>
    /// Смещение нумерации ячеек
    /// </summary>
    public int CellShift { get; set; }

    public Guid? ParentId { get; set; }

    public string? ControllerIp { get; set; }

    public bool? IsNewKeeper { get; set; }

    /// <summary>
    /// Срок хранения книги в сутках
    /// </summary>
    public int StorageTime { get; set; }

    /// <summary>
    /// The object for SafeKeeperTypeId. It is declared with null! but holds null until it is
    /// assigned or loaded, so it must be set before use.
    /// </summary>
    public virtual SkSafekeeperType SafeKeeperType { get; set; } = null!;

    public virtual ICollection<SkHistory> SkHistories { get; set; } = new List<SkHistory>();

    public virtual ICollection<SkHistoryMaster> SkHistoryMasters { get; set; } = new List<SkHistoryMaster>();

    public virtual ICollection<SkOrder> SkOrders { get; set; } = new List<SkOrder>();

    public virtual ICollection<SkSafekeepersMastersRfid> SkSafekeepersMastersRfids { get; set; } = new List<SkSafekeepersMastersRfid>();

    public virtual ICollection<SkStorageCell> SkStorageCells { get; set; } = new List<SkStorageCell>();

    public virtual ICollection<SkVendingBook> SkVendingBooks { get; set; } = new List<SkVendingBook>();
}
