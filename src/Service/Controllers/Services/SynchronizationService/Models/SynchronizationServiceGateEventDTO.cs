using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Событие с БД ворот (диалог 338 DRADADOR)
  /// </summary>
  public class SynchronizationServiceGateEventDTO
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
    /// Дата
    /// </summary>
    public DateTime? DateValue { get; set; }

    /// <summary>
    /// Идентификатор ворот (Ссылка)
    /// </summary>
    public Guid? GateID { get; set; }

    /// <summary>
    /// Идентификатор события
    /// </summary>
    public int? EventID { get; set; }

    /// <summary>
    /// Сообщение
    /// </summary>
    public string Comment { get; set; }

    /// <summary>
    /// Количество
    /// </summary>
    public int? Count { get; set; }

    public int? StartID { get; set; }
  }
}
