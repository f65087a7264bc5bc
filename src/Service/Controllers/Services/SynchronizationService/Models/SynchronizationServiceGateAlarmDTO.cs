using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Сигнал тревоги с ворот (диалог 338 DRADADOR)
  /// </summary>
  public class SynchronizationServiceGateAlarmDTO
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
    /// Уникальный идентификатор сигнала тревоги (GoogleID)
    /// </summary>
    public string Uid { get; set; }

    public int? StartID { get; set; }
  }
}
