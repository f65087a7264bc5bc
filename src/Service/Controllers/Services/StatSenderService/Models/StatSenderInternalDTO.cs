/*
 * Body of the InternalUpdate endpoint, whose fields are passed positionally to StatInternalUpdate.
 */
using System;

namespace Service.Controllers.Services.StatSenderService.Models
{
  /// <summary>
  /// Обновления встроенного ПО
  /// </summary>
  public class StatSenderInternalDTO
  {
    public int? StartID { get; set; }

    public DateTime? PaymentDate { get; set; }

    public int? PaymentDemoMode { get; set; }

    /// <summary>
    /// These Last...ID values follow PaymentDemoMode in the stored-procedure call, in declared
    /// order.
    /// </summary>
    public long? LastDeviceDataID { get; set; }

    public long? LastGateEventsID { get; set; }

    public long? LastGateAlarmsID { get; set; }

    public long? LastGateCountersID { get; set; }

    public long? LastStationEventsID { get; set; }
  }
}
