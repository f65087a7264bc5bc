using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

/// <summary>
/// Сотрульники библиотек, у которых есть РФИД бейджи работников автоматизации библиотек. Обычно это заведующие библиотек, имеющие права доступа к книгам из служебных ячеек. Выдача покета для сотрудника позволяет ему открывать соответствующую ячейку со своим бейджем.
/// </summary>
public class SkMastersRfid
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    /// <summary>
    /// Номер бейджа
    /// </summary>
    public string? Rfid { get; set; }

    public string? LastName { get; set; }

    public string? FirstName { get; set; }

    public string? SecondName { get; set; }

    public bool IsDeleted { get; set; }

    public Guid OwnerId { get; set; }

    public virtual Owner Owner { get; set; } = null!;

    public virtual ICollection<SkHistoryMaster> SkHistoryMasters { get; set; } = new List<SkHistoryMaster>();

    public virtual ICollection<SkSafekeepersMastersRfid> SkSafekeepersMastersRfids { get; set; } = new List<SkSafekeepersMastersRfid>();

    public virtual ICollection<SkVendingBook> SkVendingBooks { get; set; } = new List<SkVendingBook>();
}
