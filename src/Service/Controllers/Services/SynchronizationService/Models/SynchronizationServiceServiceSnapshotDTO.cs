using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Информации о типе сервиса - класса программы-библиотеки (диалог Device Data Snapshot 221 DRADADOR)
  /// </summary>
  public class SynchronizationServiceServiceSnapshotDTO
  {
    /// <summary>
    /// Глобальный идентификатор сущности в БД программы-библиотеки
    /// </summary>
    public Guid? InternalGuid { get; set; }

    /// <summary>
    /// Идентификатор типа сервиса - класса программы-библиотеки (DbId)
    /// </summary>
    public int? ID { get; set; }

    /// <summary>
    /// Идентификатор сервиса - связанного класса программы-библиотеки (Other ID)
    /// </summary>
    public int? TypeID { get; set; }

    /// <summary>
    /// Версия программы-библиотеки
    /// </summary>
    public string Version { get; set; }
  }
}
