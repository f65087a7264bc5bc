using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Результат проверки устройства (Порт обмена, Контроллер и т.п.) (диалог 313 DRADADOR)
  /// </summary>
  public class SynchronizationServiceDesktopDeviceDataDTO
  {
    /// <summary>
    /// Глобальный идентификатор сущности в БД программы-библиотеки
    /// </summary>
    public Guid? InternalGuid { get; set; }

    /// <summary>
    /// Идентификатор устройства (Ссылка)
    /// </summary>
    public Guid? DeviceID { get; set; }

    /// <summary>
    /// Идентификатор
    /// </summary>
    public int? ID { get; set; }

    /// <summary>
    /// Дата
    /// </summary>
    public DateTime? DateValue { get; set; }

    /// <summary>
    /// Час
    /// </summary>
    public int? HourValue { get; set; }

    /// <summary>
    /// Количество проверок "С ПО"
    /// </summary>
    public int? SoftOnlineCount { get; set; }

    /// <summary>
    /// Количество проверок "Исправ" (корректная работа устройства)
    /// </summary>
    public int? DeviceOkCount { get; set; }

    /// <summary>
    /// Количество проверок "Не исправ" (ошибка устройства)
    /// </summary>
    public int? DeviceErrorCount { get; set; }

    public int? StartID { get; set; }

    public int? LastID { get; set; }

    public Guid? OwnerID { get; set; }
  }
}
