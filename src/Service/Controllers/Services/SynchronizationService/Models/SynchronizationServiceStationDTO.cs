using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Станция (диалог 321 DRADADOR)
  /// </summary>
  public class SynchronizationServiceStationDTO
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
    public int? StationTypeID { get; set; }

    /// <summary>
    /// Серийный номер
    /// </summary>
    public string Sn { get; set; }

    /// <summary>
    /// Дата создания
    /// </summary>
    public DateTime? DateCreated { get; set; }
  }
}
