using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models;
using Swashbuckle.AspNetCore.Annotations;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.DataProtection;
using static System.Runtime.InteropServices.JavaScript.JSType;
using AppDbContext = Service.Models.AppDbContext;

namespace Service.Controllers.Web.Reports
{
    /// <summary>
    /// Отчёты по оборудованию
    /// </summary>
    [Permission(Core.Permission.Role.Any)]
    [Route("api/Reports")]
    public class ReportsController : ApiController
    {
        public ReportsController(UserService userService) : base(userService) { }

        /// <summary>
        /// Получить дашборд по всему оборудованию
        /// </summary>
        /// <param name="libraryID">ID организации</param>
        [HttpGet]
        [Route("Dashboard")]
        [SwaggerOperation(Summary = "Получить дашборд по всему оборудованию")]
        public List<AppDbContext.WebReportDashboardGet_Result> ReportDashboard_Get(Guid? libraryID)
        {
            return AppDbContext.WebReportDashboardGet(libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить отчёт по противокражным системам
        /// </summary>
        /// <param name="dateStart">Дата начала интервала</param>
        /// <param name="dateEnd">Дата конца интервала</param>
        /// <param name="libraryID">ID организации</param>
        [HttpGet]
        [Route("Gates")]
        [SwaggerOperation(Summary = "Получить отчёт по противокражным системам")]
        public List<AppDbContext.WebReportGatesGet_Result> Gates_Get(DateTime? dateStart, DateTime? dateEnd, Guid? libraryID)
        {
            return AppDbContext.WebReportGatesGet(dateStart, dateEnd, libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить расширенный отчёт по противокражным системам
        /// </summary>
        [HttpGet]
        [Route("Gates/Advanced")]
        [SwaggerOperation(Summary = "Получить расширенный отчёт по противокражным системам")]
        public List<AppDbContext.WebReportGatesAdvancedGet_Result> GatesAdvanced_Get()
        {
            return AppDbContext.WebReportGatesAdvancedGet(UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить отчёт по станциям самообслуживания
        /// </summary>
        /// <param name="dateStart">Дата начала интервала</param>
        /// <param name="dateEnd">Дата конца интервала</param>
        /// <param name="libraryID">ID организации</param>
        [HttpGet]
        [Route("Stations")]
        [SwaggerOperation(Summary = "Получить отчёт по станциям самообслуживания")]
        public List<AppDbContext.WebReportStationsGet_Result> Stations_Get(DateTime? dateStart, DateTime? dateEnd, Guid? libraryID)
        {
            return AppDbContext.WebReportStationsGet(dateStart, dateEnd, libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить расширенный отчёт по станциям самообслуживания
        /// </summary>
        [HttpGet]
        [Route("Stations/Advanced")]
        [SwaggerOperation(Summary = "Получить расширенный отчёт по станциям самообслуживания")]
        public List<AppDbContext.WebReportStationsAdvancedGet_Result> StationsAdvanced_Get(Guid? libraryID)
        {
            return AppDbContext.WebReportStationsAdvancedGet(UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить отчёт по настольным считывателям
        /// </summary>
        /// <param name="dateStart">Дата начала интервала</param>
        /// <param name="dateEnd">Дата конца интервала</param>
        /// <param name="libraryID">ID организации</param>
        [HttpGet]
        [Route("DesktopReaders")]
        [SwaggerOperation(Summary = "Получить отчёт по настольным считывателям")]
        public List<AppDbContext.WebReportDesktopReadersGet_Result> DesktopReaders_Get(DateTime? dateStart, DateTime? dateEnd, Guid? libraryID)
        {
            return AppDbContext.WebReportDesktopReadersGet(dateStart, dateEnd, libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить расширенный отчёт по настольным считывателям
        /// </summary>
        [HttpGet]
        [Route("DesktopReaders/Advanced")]
        [SwaggerOperation(Summary = "Получить расширенный отчёт по настольным считывателям")]
        public List<AppDbContext.WebReportDesktopReadersAdvancedGet_Result> DesktopReadersAdvanced_Get()
        {
            return AppDbContext.WebReportDesktopReadersAdvancedGet(UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить отчёт по камерам хранения и бронирования
        /// </summary>
        /// <param name="dateStart">Дата начала интервала</param>
        /// <param name="dateEnd">Дата конца интервала</param>
        /// <param name="libraryID">ID организации</param>
        [HttpGet]
        [Route("SafeKeepers")]
        [SwaggerOperation(Summary = "Получить отчёт по камерам хранения и бронирования")]
        public List<AppDbContext.WebReportSafeKeepersGet_Result> SafeKeepers_Get(DateTime? dateStart, DateTime? dateEnd, Guid? libraryID)
        {
            return AppDbContext.WebReportSafeKeepersGet(dateStart, dateEnd, libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить расширенный отчёт по камерам хранения и бронирования
        /// </summary>
        [HttpGet]
        [Route("SafeKeepers/Advanced")]
        [SwaggerOperation(Summary = "Получить расширенный отчёт по камерам хранения и бронирования")]
        public List<AppDbContext.WebReportSafeKeepersAdvancedGet_Result> SafeKeepersAdvanced_Get()
        {
            return AppDbContext.WebReportSafeKeepersAdvancedGet(UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить отчёт по умным полкам
        /// </summary>
        /// <param name="dateStart">Дата начала интервала</param>
        /// <param name="dateEnd">Дата конца интервала</param>
        /// <param name="libraryID">ID организации</param>
        [HttpGet]
        [Route("SmartShelves")]
        [SwaggerOperation(Summary = "Получить отчёт по умным полкам")]
        public List<AppDbContext.WebReportSmartShelvesGet_Result> SmartShelves_Get(DateTime? dateStart, DateTime? dateEnd, Guid? libraryID)
        {
            return AppDbContext.WebReportSmartShelvesGet(dateStart, dateEnd, libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить расширенный отчёт по умным полкам
        /// </summary>
        [HttpGet]
        [Route("SmartShelves/Advanced")]
        [SwaggerOperation(Summary = "Получить расширенный отчёт по умным полкам")]
        public List<AppDbContext.WebReportSmartShelvesAdvancedGet_Result> SmartShelvesAdvanced_Get()
        {
            return AppDbContext.WebReportSmartShelvesAdvancedGet(UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить отчёт по СКУД
        /// </summary>
        /// <param name="dateStart">Дата начала интервала</param>
        /// <param name="dateEnd">Дата конца интервала</param>
        /// <param name="libraryID">ID организации</param>
        [HttpGet]
        [Route("SKUD")]
        [SwaggerOperation(Summary = "Получить отчёт по СКУД")]
        public List<AppDbContext.WebReportSkudGet_Result> SKUD_Get(DateTime? dateStart, DateTime? dateEnd, Guid? libraryID)
        {
            return AppDbContext.WebReportSkudGet(dateStart, dateEnd, libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить расширенный отчёт по СКУД
        /// </summary>
        [HttpGet]
        [Route("SKUD/Advanced")]
        [SwaggerOperation(Summary = "Получить расширенный отчёт по СКУД")]
        public List<AppDbContext.WebReportSkudAdvancedGet_Result> SKUDAdvanced_Get()
        {
            return AppDbContext.WebReportSkudAdvancedGet(UserContext.OwnerID).ToList();
        }
    }
}
