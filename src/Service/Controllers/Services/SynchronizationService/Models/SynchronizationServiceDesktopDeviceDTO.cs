using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Периферийное устройство (Порт обмена, Контроллер и т.п.) (диалог 312 DRADADOR)
  /// </summary>
  public class SynchronizationServiceDesktopDeviceDTO
  {
    /// <summary>
    /// Идентификатор библиотеки (Ссылка)
    /// </summary>
    public Guid? LibraryID { get; set; }

    /// <summary>
    /// Идентификатор
    /// </summary>
    public Guid? DeviceID { get; set; }

    /// <summary>
    /// Имя
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Тип (Enum)
    /// </summary>
    public int? TypeID { get; set; }
  }
}
