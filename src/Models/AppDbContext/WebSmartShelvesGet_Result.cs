using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// SmartShelf'ы
/// </summary>
public partial class WebSmartShelvesGet_Result
{
    /// <summary>
    /// ИД киоска
    /// </summary>
    public Guid? ID { get; set; }

    /// <summary>
    /// Название SmartShelf
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Дата регистрации киоска
    /// </summary>
    public DateTime? DateCreated { get; set; }

    /// <summary>
    /// Дата последнего изменения
    /// </summary>
    public DateTime? LastUpdate { get; set; }

    /// <summary>
    /// Флаг доступности
    /// </summary>
    public int? IsOnline { get; set; }

    /// <summary>
    /// Серийный номер устройства
    /// </summary>
    public string? SN { get; set; }

    /// <summary>
    /// ИД типа устройства
    /// </summary>
    public int? TypeID { get; set; }

    /// <summary>
    /// Название типа устройства
    /// </summary>
    public string? TypeName { get; set; }

    /// <summary>
    /// ИД библиотеки
    /// </summary>
    public Guid? LibraryID { get; set; }

    /// <summary>
    /// Статус считывателя
    /// </summary>
    public int? IsReaderOk { get; set; }

    /// <summary>
    /// Статус настольного считывателя
    /// </summary>
    public int? IsCardReaderOk { get; set; }

    /// <summary>
    /// Статус принтера
    /// </summary>
    public int? IsPrinterOk { get; set; }

    /// <summary>
    /// Статус ячеек АРМАТ
    /// </summary>
    public int? IsABISOk { get; set; }

    /// <summary>
    /// Статус нижнего контроллера
    /// </summary>
    public int? IsControllerOk { get; set; }

    /// <summary>
    /// Статус конвейера
    /// </summary>
    public int? IsConveyorOk { get; set; }
}
