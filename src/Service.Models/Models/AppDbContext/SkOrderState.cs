using System.Collections.Generic;

namespace Service.Models.AppDbContext;

/// <summary>
/// Состояние заказа (на удержании, ожидает выдачи, выполнен, отменен)
/// </summary>
public class SkOrderState
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<SkOrder> SkOrders { get; set; } = new List<SkOrder>();
}
