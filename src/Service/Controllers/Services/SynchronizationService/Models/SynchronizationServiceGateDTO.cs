using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Ворота (диалог 313 DRADADOR)
  /// </summary>
  public class SynchronizationServiceGateDTO
  {
    /// <summary>
    /// Идентификатор библиотеки (Ссылка)
    /// </summary>
    public Guid? LibraryID { get; set; }

    /// <summary>
    /// Идентификатор
    /// </summary>
    public Guid? ID { get; set; }

    /// <summary>
    /// Имя
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Тип (Enum)
    /// </summary>
    public int? TypeID { get; set; }

    /// <summary>
    /// IP
    /// </summary>
    public string IP { get; set; }

    /// <summary>
    /// Порт
    /// </summary>
    public int? Port { get; set; }

    /// <summary>
    /// Дата последнего обновления
    /// </summary>
    public DateTime? LastUpdate { get; set; }
  }
}
