using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Киоски постов
/// </summary>
public partial class WebStationsGet_Result
{
    /// <summary>
    /// ID
    /// </summary>
    public Guid? ID { get; set; }

    /// <summary>
    /// Наименование поста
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
    public bool? IsOnline { get; set; }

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
    /// Название библиотеки
    /// </summary>
    public string? LibraryName { get; set; }

    /// <summary>
    /// IP адрес рабочей станции
    /// </summary>
    public string? IP { get; set; }

    /// <summary>
    /// Статус считывателя
    /// </summary>
    public bool? IsReaderOk { get; set; }

    /// <summary>
    /// Статус настольного считывателя
    /// </summary>
    public bool? IsCardReaderOk { get; set; }

    /// <summary>
    /// Статус принтера
    /// </summary>
    public bool? IsPrinterOk { get; set; }

    /// <summary>
    /// Статус АПС
    /// </summary>
    public bool? IsABISOk { get; set; }

    /// <summary>
    /// Статус нижнего контроллера
    /// </summary>
    public bool? IsControllerOk { get; set; }

    /// <summary>
    /// Статус конвейера
    /// </summary>
    public bool? IsConveyorOk { get; set; }
}
