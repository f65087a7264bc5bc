using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Заказы в RFID ячейках постранично / списком
/// </summary>
public partial class WebSafeKeepersOrdersGet_Result
{
    /// <summary>
    /// Id заказа в RFID ячейках
    /// </summary>
    public int? Id { get; set; }

    /// <summary>
    /// Дата создания заказа
    /// </summary>
    public DateTime? DateCreated { get; set; }

    /// <summary>
    /// Номер заказа
    /// </summary>
    public string? Number { get; set; }

    /// <summary>
    /// Номер ячейки
    /// </summary>
    public int? CellNumber { get; set; }

    /// <summary>
    /// RFID читателя
    /// </summary>
    public string? ReaderRFID { get; set; }

    /// <summary>
    /// Id состояния
    /// </summary>
    public int? StateId { get; set; }

    /// <summary>
    /// Id киоска RFID ячеек
    /// </summary>
    public Guid? SafeKeeperId { get; set; }

    /// <summary>
    /// ФИО читателя
    /// </summary>
    public string? ReaderFIO { get; set; }

    /// <summary>
    /// Id хозяина
    /// </summary>
    public int? LoginId { get; set; }

    /// <summary>
    /// Фамилия хозяина
    /// </summary>
    public string? LoginLastName { get; set; }

    /// <summary>
    /// Имя хозяина
    /// </summary>
    public string? LoginFirstName { get; set; }

    /// <summary>
    /// Отчество хозяина
    /// </summary>
    public string? LoginSecondName { get; set; }

    /// <summary>
    /// Название состояния заказа
    /// </summary>
    public string? StateName { get; set; }

    /// <summary>
    /// Название киоска
    /// </summary>
    public string? SafeKeeperName { get; set; }

    /// <summary>
    /// Id библиотеки
    /// </summary>
    public Guid? LibraryID { get; set; }

    /// <summary>
    /// Название библиотеки
    /// </summary>
    public string? LibraryName { get; set; }

    /// <summary>
    /// Кол-во строк
    /// </summary>
    public long? RowsCount { get; set; }
}
