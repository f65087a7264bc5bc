using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Значения счетчиков ворот
  /// </summary>
  public class SynchronizationServiceGateCounterDTO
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
    /// ValueIn
    /// </summary>
    public int? ValueIn { get; set; }

    /// <summary>
    /// ValueOut
    /// </summary>
    public int? ValueOut { get; set; }

    public int? StartID { get; set; }
  }
}
