using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Service.Controllers.Services.StatSenderService.Models;
using Service.Core.Storage;
using Service.Models.AppDbContext;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Service.Controllers.Services.StatSenderService
{
  /// <summary>
  /// Контроллер сервиса статистики
  /// </summary>
  [AllowAnonymous]
  [Route("api.svc/stat")]
  public class StatSenderServiceController : ApiController
  {
    public StatSenderServiceController(UserService userService) : base(userService)
    {
    }

    #region Выборки
    /// <summary>
    /// Получить список результаты проверок устройств библиотек
    /// </summary>
    [HttpPost]
    [Route("DeviceDataGet")]
    public List<StatDeviceDataGet_Result> DeviceData_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatDeviceDataGet(dto.LastID, dto.OwnerID).ToList();
    }

    /// <summary>
    /// Получить список устройств библиотек
    /// </summary>
    [HttpPost]
    [Route("DevicesGet")]
    public List<StatDevicesGet_Result> Devices_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatDevicesGet(dto.OwnerID).ToList();
    }

    /// <summary>
    /// Получить список счетчиков ворот библиотек
    /// </summary>
    [HttpPost]
    [Route("GatesCountersGet")]
    public List<StatGatesCountersGet_Result> GatesCounters_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatGatesCountersGet(dto.LastID, dto.OwnerID).ToList();
    }

    /// <summary>
    /// Получить список моно-ворот с последним внесенным событием (базовое исполнение)
    /// </summary>
    [HttpPost]
    [Route("GatesEASGet")]
    public List<StatGatesEasGet_Result> GatesEAS_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatGatesEasGet(dto.LastID, dto.OwnerID).ToList();
    }

    /// <summary>
    /// Получить список событий моно-ворот (базовое исполнение)
    /// </summary>
    [HttpPost]
    [Route("GatesEventHistoryGet")]
    public List<StatGatesEventHistoryGet_Result> GatesEventHistory_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatGatesEventHistoryGet(dto.LastID, dto.OwnerID).ToList();
    }

    /// <summary>
    /// Получить список ворот библиотек
    /// </summary>
    [HttpPost]
    [Route("GatesInfoGet")]
    public List<StatGatesInfoGet_Result> GatesInfo_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatGatesInfoGet(dto.OwnerID).ToList();
    }

    /// <summary>
    /// Получить список встроенного ПО
    /// </summary>
    [HttpPost]
    [Route("InternalsGet")]
    public List<StatInternalsGet_Result> Internals_Get()
    {
      return AppDbContext.StatInternalsGet().ToList();
    }

    /// <summary>
    /// Обновить информацию о встроенном ПО
    /// </summary>
    [HttpPost]
    [Route("InternalUpdate")]
    public bool Internal_Update([FromBody] StatSenderInternalDTO dto)
    {
      AppDbContext.StatInternalUpdate(dto.PaymentDate, dto.PaymentDemoMode, dto.LastDeviceDataID, dto.LastGateEventsID, dto.LastGateAlarmsID, dto.LastGateCountersID, dto.LastStationEventsID);
      return true;
    }

    /// <summary>
    /// Получить список библиотек
    /// </summary>
    [HttpPost]
    [Route("LibrariesGet")]
    public List<StatLibrariesGet_Result> Libraries_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatLibrariesGet(dto.OwnerID).ToList();
    }

    /// <summary>
    /// Добавить или изменить библиотеку
    /// </summary>
    [HttpPost]
    [Route("LibraryModify")]
    public bool Library_Modify([FromBody] StatSenderLibraryDTO dto)
    {
      AppDbContext.StatLibraryModify(dto.Guid, dto.Name, dto.FullName, dto.Manager, dto.Phone, dto.Address, dto.TagServiceCount, dto.TagServiceCountHash, dto.OwnerID);
      return true;
    }

    /// <summary>
    /// Получить данные о количестве устройств каждой категории для списка моно-ворот
    /// </summary>
    [HttpPost]
    [Route("MonoGateCountDevicesGet")]
    public List<StatMonoGateCountDevicesGet_Result> MonoGateCountDevices_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatMonoGateCountDevicesGet(dto.OwnerID).ToList();
    }

    /// <summary>
    /// Добавить или изменить организацию-собственника
    /// </summary>
    [HttpPost]
    [Route("OwnerModify")]
    public bool Owner_Modify([FromBody] StatSenderOwnerDTO dto)
    {
      AppDbContext.StatOwnerModify(dto.Guid, dto.Name, dto.Version);
      return true;
    }

    /// <summary>
    /// Установить время онлайн для сервиса и библиотеки 
    /// </summary>
    [HttpPost]
    [Route("ServiceOnlineSet")]
    public bool ServiceOnline_Set([FromBody] StatSenderFilterDTO dto)
    {
      AppDbContext.StatServiceOnlineSet(dto.LibraryID, dto.Version);
      return true;
    }

    /// <summary>
    /// Получить список организаций-собственников
    /// </summary>
    [HttpPost]
    [Route("OwnersGet")]
    public List<StatOwnersGet_Result> Owners_Get()
    {
      return AppDbContext.StatOwnersGet().ToList();
    }

    /// <summary>
    /// Получить список сервисов
    /// </summary>
    [HttpPost]
    [Route("ServicesGet")]
    public List<StatServicesGet_Result> Services_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatServicesGet(dto.OwnerID).ToList();
    }

    /// <summary>
    /// Получить список событий станции (базовое исполнение)
    /// </summary>
    [HttpPost]
    [Route("StationsEventHistoryGet")]
    public List<StatStationsEventHistoryGet_Result> StationsEventHistory_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatStationsEventHistoryGet(dto.LastID, dto.OwnerID).ToList();
    }

    /// <summary>
    /// Получить список станций
    /// </summary>
    [HttpPost]
    [Route("StationsGet")]
    public List<StatStationsGet_Result> Stations_Get([FromBody] StatSenderFilterDTO dto)
    {
      return AppDbContext.StatStationsGet(dto.OwnerID).ToList();
    }
    #endregion
  }
}
