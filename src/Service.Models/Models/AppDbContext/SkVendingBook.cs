/*
 * One vending record that ties a BookCode and an optional BookName to a station, an optional cell,
 * a MasterId badge and an optional UserCode. It has a required DateIn and a nullable DateOut. Its
 * VendingStation is an SkSafekeeper, not a separate station type.
 */
using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Выданные покеты
/// </summary>
public class SkVendingBook
{
    public int Id { get; set; }

    public Guid VendingStationId { get; set; }

    public int? CellNumber { get; set; }

    public string BookCode { get; set; } = null!;

    public string? BookName { get; set; }

    public int MasterId { get; set; }

    public string? UserCode { get; set; }

    /// <summary>
    /// Дата выдачи
    /// </summary>
    public DateTime DateIn { get; set; }

    /// <summary>
    /// Дата возврата
    /// </summary>
    public DateTime? DateOut { get; set; }

    public virtual SkMastersRfid Master { get; set; } = null!;

    public virtual SkSafekeeper VendingStation { get; set; } = null!;
}
