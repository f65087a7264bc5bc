using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// История действий оператора в RFID ячейках с группировкой
/// </summary>
public partial class WebSafeKeeperAdminHistoryGet_Result
{
    /// <summary>
    /// Id события
    /// </summary>
    public int? Id { get; set; }

    /// <summary>
    /// Дата события
    /// </summary>
    public DateTime? DateCreated { get; set; }

    /// <summary>
    /// Номер ячейки
    /// </summary>
    public int? CellNumber { get; set; }

    /// <summary>
    /// ИД киоска RFID ячеек
    /// </summary>
    public Guid? SafeKeeperId { get; set; }

    /// <summary>
    /// Название киоска RFID ячеек
    /// </summary>
    public string? SafeKeeperName { get; set; }

    /// <summary>
    /// Вид события
    /// </summary>
    public int? EventTypeId { get; set; }

    /// <summary>
    /// Название вида события
    /// </summary>
    public string? EventTypeName { get; set; }

    /// <summary>
    /// RFID оператора
    /// </summary>
    public string? AdminRFID { get; set; }

    /// <summary>
    /// ФИО оператора
    /// </summary>
    public string? AdminFIO { get; set; }

    /// <summary>
    /// ИД библиотеки
    /// </summary>
    public Guid? LibraryID { get; set; }

    /// <summary>
    /// Название библиотеки / Customer
    /// </summary>
    public string? LibraryName { get; set; }

    /// <summary>
    /// Кол-во строк
    /// </summary>
    public long? RowsCount { get; set; }
}
