using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Информации об обновлении встроенного ПО (диалог Internal Snapshot 888 DRADADOR)
  /// </summary>
  public class SynchronizationServiceInternalSnapShotDTO
  {
    /// <summary>
    /// G_UID_Snapshot
    /// </summary>
    public Guid? G_UID_Snapshot { get; set; }

    /// <summary>
    /// ID конфигурации
    /// </summary>
    public int? FirmID { get; set; }

    /// <summary>
    /// Дата обновления встроенного ПО
    /// </summary>
    public DateTime? PaymentDate { get; set; }

    /// <summary>
    /// Ссылка на расположение файла встроенного программного обеспечения
    /// </summary>
    public string CustomName { get; set; }

    /// <summary>
    /// Комментарий
    /// </summary>
    public string Comment { get; set; }

    public int? StartID { get; set; }

    /// <summary>
    /// Guid
    /// </summary>
    public Guid? Guid { get; set; }

    /// <summary>
    /// PaymentDemoMode
    /// </summary>
    public int? PaymentDemoMode { get; set; }

    /// <summary>
    /// Ip
    /// </summary>
    public string Ip { get; set; }
  }
}
