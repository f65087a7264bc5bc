using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Связи заведующих библиотеками с библиоматами. Для того, чтобы заведующий получил доступ к ячейкам с книгами, которым требуется разрешение, он должен быть связан с библиоматом в котором находится такая ячейка. Выдача покета с РФИД книгой заезрвирует ячейку, поэтому открыть её сможет только заведующий библиотеки, который на это запрос давал.
/// </summary>
public class SkSafekeepersMastersRfid
{
    /// <summary>
    /// Идентификатор заведующего библиотекой
    /// </summary>
    public int MasterRfidId { get; set; }

    /// <summary>
    /// Идентификатор хранителя
    /// </summary>
    public Guid SafeKeeperId { get; set; }

    public DateTime DateCreated { get; set; }

    public virtual SkMastersRfid MasterRfid { get; set; } = null!;

    public virtual SkSafekeeper SafeKeeper { get; set; } = null!;
}
