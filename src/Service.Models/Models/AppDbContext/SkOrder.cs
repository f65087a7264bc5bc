using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

/// <summary>
/// Заказы книг
/// </summary>
public class SkOrder
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    /// <summary>
    /// Номер заказав рамках текущего дня
    /// </summary>
    public string Number { get; set; } = null!;

    public int? CellNumber { get; set; }

    public string? ReaderRfid { get; set; }

    public int StateId { get; set; }

    /// <summary>
    /// Идентификатор хранителя (обязательное заполнение при наличии CellNumber)
    /// </summary>
    public Guid SafeKeeperId { get; set; }

    public string? ReaderFio { get; set; }

    /// <summary>
    /// Идентификатор аутентификации
    /// </summary>
    public int? LoginId { get; set; }

    public virtual AuthLogin? Login { get; set; }

    public virtual SkSafekeeper SafeKeeper { get; set; } = null!;

    public virtual SkOrderState State { get; set; } = null!;

    public virtual ICollection<SkOrderBody> SkOrderBodies { get; set; } = new List<SkOrderBody>();
}
