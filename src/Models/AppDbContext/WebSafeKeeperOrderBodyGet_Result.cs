using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Тело заказа в RFID ячейках списком
/// </summary>
public partial class WebSafeKeeperOrderBodyGet_Result
{
    /// <summary>
    /// Id позиции
    /// </summary>
    public int? Id { get; set; }

    /// <summary>
    /// Дата создания
    /// </summary>
    public DateTime? DateCreated { get; set; }

    /// <summary>
    /// Бирка книги
    /// </summary>
    public string? BookRFID { get; set; }

    /// <summary>
    /// Информация о книге
    /// </summary>
    public string? BookInfo { get; set; }
    
    /// <summary>
    /// Флаг проверки
    /// </summary>
    public bool? IsVerified { get; set; }

    /// <summary>
    /// Дата проверки
    /// </summary>
    public DateTime? DateVerified { get; set; }

    /// <summary>
    /// Флаг обработки
    /// </summary>
    public bool? IsProcessed { get; set; }

    /// <summary>
    /// Дата обработки
    /// </summary>
    public DateTime? DateProcessed { get; set; }

    /// <summary>
    /// Id заказа
    /// </summary>
    public int? OrderId { get; set; }

    /// <summary>
    /// Id оператора
    /// </summary>
    public int? ModifierId { get; set; }

    /// <summary>
    /// Номер заказа в RFID ячейках
    /// </summary>
    public string? OrderNumber { get; set; }

    /// <summary>
    /// ФИО читателя / пользователя
    /// </summary>
    public string? ReaderFIO { get; set; }

    /// <summary>
    /// RFID читателя
    /// </summary>
    public string? ReaderRFID { get; set; }
}
