using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Организация - собственник библиотеки / сервиса (диалог 202 DRADADOR)
  /// </summary>
  public class SynchronizationServiceOwnerDTO
  {
    /// <summary>
    /// Глобальный идентификатор сущности в БД программы-библиотеки
    /// </summary>
    public Guid? InternalGuid { get; set; }

    /// <summary>
    /// Идентификатор
    /// </summary>
    public Guid? ID { get; set; }

    /// <summary>
    /// Версия базы данных
    /// </summary>
    public int? Version { get; set; }

    /// <summary>
    /// Оригинальное наименование
    /// </summary>
    public string NameOriginal { get; set; }
  }
}
