using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Мониторинг пользователя постов
/// </summary>
public partial class WebStationMonitoringGet_Result
{
    /// <summary>
    /// ИД записи
    /// </summary>
    public int? ID { get; set; }

    /// <summary>
    /// ИД поста
    /// </summary>
    public Guid? StationID { get; set; }

    /// <summary>
    /// Дата события
    /// </summary>
    public DateTime? DateEvent { get; set; }

    /// <summary>
    /// Вид события
    /// </summary>
    public int? EventID { get; set; }

    /// <summary>
    /// Название события
    /// </summary>
    public string? EventName { get; set; }

    /// <summary>
    /// ИД типа события
    /// </summary>
    public int? EventTypeID { get; set; }

    /// <summary>
    /// Название типа события
    /// </summary>
    public string? EventTypeName { get; set; }

    /// <summary>
    /// Сообщение
    /// </summary>
    public string? Message { get; set; }

    /// <summary>
    /// Количество
    /// </summary>
    public int? Count { get; set; }

    /// <summary>
    /// Номер карты читателя
    /// </summary>
    public string? UserCode { get; set; }

    /// <summary>
    /// Номер пары события
    /// </summary>
    public int? PairID { get; set; }

    public long? RowsCount { get; set; }
}
