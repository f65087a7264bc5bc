using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Событие станции из журнала (диалог 330 DRADADOR)
  /// </summary>
  public class SynchronizationServiceStationEventDTO
  {
    /// <summary>
    /// Глобальный идентификатор сущности в БД программы-библиотеки
    /// </summary>
    public Guid? InternalGuid { get; set; }

    /// <summary>
    /// Идентификатор
    /// </summary>
    public long? ID { get; set; }

    /// <summary>
    /// Идентификатор станции (ссылка)
    /// </summary>
    public Guid? StationID { get; set; }

    /// <summary>
    /// Дата события
    /// </summary>
    public DateTime? DateEvent { get; set; }

    /// <summary>
    /// Идентификатор события
    /// </summary>
    public int? EventID { get; set; }

    /// <summary>
    /// Сообщение
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// Количество
    /// </summary>
    public int? Count { get; set; }

    /// <summary>
    /// Код пользователя
    /// </summary>
    public string UserCode { get; set; }

    /// <summary>
    /// Идентификатор пары событий
    /// </summary>
    public int? PairID { get; set; }

    public int? StartID { get; set; }
  }
}
