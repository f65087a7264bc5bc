/*
 * Receives synchronization data that library-side programs push through anonymous POST requests
 * under api.svc/bbp. Each action binds one DTO from the JSON body, passes selected fields by
 * position to a single AppDbContext method, and returns true once that call returns. Add actions
 * record owners, libraries, devices, gates, stations, their events, counters and alarms, and
 * firmware snapshots. Clear actions read only InternalGuid and StartID and pass them to a matching
 * clear method. No validation happens here, so nullable fields reach the storage call exactly as
 * they were sent.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Service.Controllers.Services.SynchronizationService.Models;
using Service.Core.Storage;
using Service.Models.AppDbContext;
using System;

namespace Service.Controllers.Services.SynchronizationService
{
  /// <summary>
  /// Контроллер синхронизации
  /// </summary>
  [AllowAnonymous]
  [Route("api.svc/bbp")]
  public class SynchronizationServiceController : ApiController
  {
    /// <summary>
    /// Only forwards userService to the ApiController base. The class declares no fields, so
    /// actions share no state between requests.
    /// </summary>
    public SynchronizationServiceController(UserService userService) : base(userService)
    {
    }

    /// <summary>
    /// Добавить устройство
    /// </summary>
    [HttpPost]
    [Route("DeviceAdd")]
    public bool DeviceAdd([FromBody] SynchronizationServiceDesktopDeviceDTO d)
    {
      // Arguments follow the called method's parameter order, not the DTO's property order. A
      // property missing from the body arrives as null.
      AppDbContext.MonitorDeviceAdd(d.LibraryID, d.DeviceID, d.Name, d.TypeID);
      // Every action returns true and nothing else. If the storage call throws, the return is
      // skipped, so a client receives true only after the call has completed.
      return true;
    }

    /// <summary>
    /// Добавить результат проверки устройства
    /// </summary>
    [HttpPost]
    [Route("DeviceDataAdd")]
    public bool DeviceDataAdd([FromBody] SynchronizationServiceDesktopDeviceDataDTO dd)
    {
      // ID comes before DeviceID here, the reverse of the DTO's order. StartID, LastID and OwnerID
      // in the same DTO are not sent.
      AppDbContext.MonitorDeviceDataAdd(dd.InternalGuid, dd.ID, dd.DeviceID, dd.DateValue, dd.HourValue, dd.SoftOnlineCount, dd.DeviceOkCount, dd.DeviceErrorCount);
      return true;
    }

    /// <summary>
    /// Очистка результатов проверки устройств
    /// </summary>
    [HttpPost]
    [Route("DeviceDataClear")]
    public bool DeviceDataClear([FromBody] SynchronizationServiceDesktopDeviceDataDTO dd)
    {
      // Reuses the add DTO but reads only InternalGuid and StartID, so any other fields in the
      // body are ignored.
      AppDbContext.MonitorDeviceDataClear(dd.InternalGuid, dd.StartID);
      return true;
    }

    /// <summary>
    /// Добавить ворота
    /// </summary>
    [HttpPost]
    [Route("GateAdd")]
    public bool GateAdd([FromBody] SynchronizationServiceGateDTO gate)
    {
      AppDbContext.MonitorGateAdd(gate.LibraryID, gate.ID, gate.Name, gate.TypeID, gate.IP, gate.Port, gate.LastUpdate);
      return true;
    }

    /// <summary>
    /// Добавить сигнал тревоги с ворот
    /// </summary>
    [HttpPost]
    [Route("GateAlarmsAdd")]
    public bool GateAlarmsAdd([FromBody] SynchronizationServiceGateAlarmDTO alarm)
    {
      // GateID is passed before DateValue, unlike the DTO order. StartID is read only by the clear
      // action.
      AppDbContext.MonitorGateAlarmsAdd(alarm.InternalGuid, alarm.ID, alarm.GateID, alarm.DateValue, alarm.Uid);
      return true;
    }

    /// <summary>
    /// Очистка сигналов тревоги с ворот
    /// </summary>
    [HttpPost]
    [Route("GateAlarmsClear")]
    public bool GateAlarmsClear([FromBody] SynchronizationServiceGateAlarmDTO alarm)
    {
      // Follows the same pattern as DeviceDataClear: only InternalGuid and StartID reach the
      // storage call.
      AppDbContext.MonitorGateAlarmsClear(alarm.InternalGuid, alarm.StartID);
      return true;
    }

    /// <summary>
    /// Добавить значения счетчиков ворот
    /// </summary>
    [HttpPost]
    [Route("GateCountersAdd")]
    public bool GateCountersAdd([FromBody] SynchronizationServiceGateCounterDTO counter)
    {
      // ValueIn and ValueOut are passed last, after GateID and DateValue.
      AppDbContext.MonitorGateCountersAdd(counter.InternalGuid, counter.ID, counter.GateID, counter.DateValue, counter.ValueIn, counter.ValueOut);
      return true;
    }

    /// <summary>
    /// Очистка значений счетчиков ворот
    /// </summary>
    [HttpPost]
    [Route("GateCountersClear")]
    public bool GateCountersClear([FromBody] SynchronizationServiceGateCounterDTO counter)
    {
      AppDbContext.MonitorGateCountersClear(counter.InternalGuid, counter.StartID);
      return true;
    }

    /// <summary>
    /// Добавить событие с ворот
    /// </summary>
    [HttpPost]
    [Route("GateEventAdd")]
    public bool GateEventAdd([FromBody] SynchronizationServiceGateEventDTO gateEvent)
    {
      // Comment and Count follow EventID, matching the DTO order after GateID and DateValue.
      AppDbContext.MonitorGateEventAdd(gateEvent.InternalGuid, gateEvent.ID, gateEvent.GateID, gateEvent.DateValue, gateEvent.EventID, gateEvent.Comment, gateEvent.Count);
      return true;
    }

    /// <summary>
    /// Очистка событий с ворот
    /// </summary>
    [HttpPost]
    [Route("GateEventsClear")]
    public bool GateEventsClear([FromBody] SynchronizationServiceGateEventDTO gateEvent)
    {
      AppDbContext.MonitorGateEventsClear(gateEvent.InternalGuid, gateEvent.StartID);
      return true;
    }

    /// <summary>
    /// Добавить информацию об обновлении встроенного ПО по ссылке на расположение файла
    /// </summary>
    [HttpPost]
    [Route("InternalAddBySnapShot")]
    public bool InternalAddBySnapShot([FromBody] SynchronizationServiceInternalSnapShotDTO dto)
    {
      // Uses G_UID_Snapshot, FirmID, PaymentDate, CustomName and Comment from the shared snapshot
      // DTO. Guid, PaymentDemoMode and Ip are left to InternalsSnapshotAdd.
      AppDbContext.MonitorInternalAddBySnapShot(dto.G_UID_Snapshot, dto.FirmID, dto.PaymentDate, dto.CustomName, dto.Comment);
      return true;
    }

    /// <summary>
    /// Добавить информацию об обновлении встроенного ПО
    /// </summary>
    [HttpPost]
    [Route("InternalsSnapshotAdd")]
    public bool InternalsSnapshotAdd([FromBody] SynchronizationServiceInternalSnapShotDTO dto)
    {
      // Uses Guid, Comment, PaymentDate, PaymentDemoMode and Ip. G_UID_Snapshot, FirmID and
      // CustomName from the same DTO are ignored here.
      AppDbContext.MonitorInternalsSnapshotAdd(dto.Guid, dto.Comment, dto.PaymentDate, dto.PaymentDemoMode, dto.Ip);
      return true;
    }

    /// <summary>
    /// Добавить библиотеку
    /// </summary>
    [HttpPost]
    [Route("LibraryAdd")]
    public bool LibraryAdd([FromBody] SynchronizationServiceLibraryDTO dto)
    {
      // OwnerID is passed third, between LibraryID and Name, rather than in DTO order.
      AppDbContext.MonitorLibraryAdd(dto.InternalGuid, dto.LibraryID, dto.OwnerID, dto.Name, dto.FullName, dto.Manager, dto.Phone, dto.Address, dto.TagServiceCount, dto.TagServiceCountHash);
      return true;
    }

    /// <summary>
    /// Добавить организацию
    /// </summary>
    [HttpPost]
    [Route("OwnerAdd")]
    public bool OwnerAdd([FromBody] SynchronizationServiceOwnerDTO dto)
    {
      // NameOriginal comes before Version, the reverse of the DTO's order.
      AppDbContext.MonitorOwnerAdd(dto.InternalGuid, dto.ID, dto.NameOriginal, dto.Version);
      return true;
    }

    /// <summary>
    /// Добавить информацию о сервисе (TagService)
    /// </summary>
    [HttpPost]
    [Route("ServiceSnapshotAdd")]
    public bool ServiceSnapshotAdd([FromBody] SynchronizationServiceServiceSnapshotDTO dto)
    {
      // ID and TypeID are both int? and sit next to each other, so swapping them would still
      // compile.
      AppDbContext.MonitorServiceSnapshotAdd(dto.InternalGuid, dto.ID, dto.TypeID, dto.Version);
      return true;
    }

    /// <summary>
    /// Добавить станцию
    /// </summary>
    [HttpPost]
    [Route("StationAdd")]
    public bool StationAdd([FromBody] SynchronizationServiceStationDTO dto)
    {
      // The DTO's StationTypeID fills the type position.
      AppDbContext.MonitorStationAdd(dto.LibraryID, dto.ID, dto.Name, dto.StationTypeID, dto.Sn, dto.DateCreated);
      return true;
    }

    /// <summary>
    /// Добавить событие со станции
    /// </summary>
    [HttpPost]
    [Route("StationEventAdd")]
    public bool StationEventAdd([FromBody] SynchronizationServiceStationEventDTO dto)
    {
      // Takes nine positional arguments. UserCode and PairID come last and may be null.
      AppDbContext.MonitorStationEventAdd(dto.InternalGuid, dto.ID, dto.StationID, dto.DateEvent, dto.EventID, dto.Message, dto.Count, dto.UserCode, dto.PairID);
      return true;
    }

    /// <summary>
    /// Очистка событий со станции
    /// </summary>
    [HttpPost]
    [Route("StationEventsClear")]
    public bool StationEventsClear([FromBody] SynchronizationServiceStationEventDTO dto)
    {
      // Only InternalGuid and StartID are read from the event DTO.
      AppDbContext.MonitorStationEventsClear(dto.InternalGuid, dto.StartID);
      return true;
    }
  }
}
