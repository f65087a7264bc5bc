namespace Service.Models.AppDbContext;

/// <summary>
/// Тело возвратов (список RFID книг)
/// </summary>
public class SkReturnsBody
{
    public int Id { get; set; }

    public string BookId { get; set; }

    public int ReturnId { get; set; }

    public virtual SkReturn Return { get; set; }
}
