/*
 * Records a cell number within a safekeeper, optional ReaderRfid and ReaderFio, a required
 * DateOpen and a nullable DateClose.
 */
using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Ячейки для хранения книг
/// </summary>
public class SkStorageCell
{
    public int Id { get; set; }

    public string? ReaderRfid { get; set; }

    public int CellNo { get; set; }

    public Guid SafeKeeperId { get; set; }

    public DateTime DateOpen { get; set; }

    public DateTime? DateClose { get; set; }

    public string? ReaderFio { get; set; }

    public virtual SkSafekeeper SafeKeeper { get; set; } = null!;
}
