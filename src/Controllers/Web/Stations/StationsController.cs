/*
 * Serves the api/Stations endpoints for self-service stations: listing, editing, statistics,
 * operation history, banners and monitoring, each forwarding to one AppDbContext call. Editing,
 * statistics and monitoring by station first check that the station appears in WebStationsGet for
 * UserContext.OwnerID. The list, history, banner and alive-monitoring calls pass the owner ID into
 * the data call instead of checking here. Banner add, edit and delete share one
 * WebStationBannerModify call that differs only in a numeric mode argument and returns the error
 * ID the call writes back through a ref parameter.
 */
using Microsoft.AspNetCore.Mvc;
using Service.Controllers.Web.SmartShelves.Models;
using Service.Controllers.Web.Stations.Models;
using Service.Core;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models;
using Service.Utils;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using AppDbContext = Service.Models.AppDbContext;


namespace Service.Controllers.Web.Stations
{
    /// <summary>
    /// Role.Any admits every role to all actions in this class, including the banner changes.
    /// </summary>
    [Permission(Role.Any)]
    [Route("api/Stations")]
    public class StationsController : ApiController
    {

        public StationsController(UserService userService) : base(userService)
        {
        }

        [HttpGet]
        [Route("Types")]
        [SwaggerOperation(Summary = "Получить типы станций самообслуживания")]
        public List<AppDbContext.WebStationsTypesGet_Result> Types_Get()
        {
            // Takes no owner or library argument, so every caller gets the same list of station
            // types.
            return AppDbContext.WebStationsTypesGet().ToList();
        }

        [HttpGet]
        [SwaggerOperation(Summary = "Получить список станций самообслуживания")]
        public List<AppDbContext.WebStationsGet_Result> Get(Guid? libraryID)
        {
            // A null libraryID is passed through as given, together with the owner ID that limits
            // the stations to the caller's owner.
            return AppDbContext.WebStationsGet(libraryID, UserContext.OwnerID).ToList();
        }

        [HttpPut]
        [SwaggerOperation(Summary = "Редактировать карточку станции самообслуживания")]
        public bool Put([FromBody] StationDTO s)
        {
            // Loads every station of the owner with a null library and returns false, writing
            // nothing, when s.ID is not among them.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == s.ID))
                return false;
            // Writes only Name and LibraryID, then reports true once the call returns without
            // throwing.
            AppDbContext.WebStationModify(s.ID, s.Name, s.LibraryID);
            return true;
        }

        #region Статистика + история операций

        [HttpGet]
        [Route("Stats")]
        [SwaggerOperation(Summary = "Получить статистику по станции самообслуживания")]
        public List<AppDbContext.WebStationStatsGet_Result> Stats_Get(Guid? stationID, DateTime? dateStart, DateTime? dateEnd)
        {
            // An ID outside the owner's stations yields an empty list, which looks the same as a
            // station with no statistics in the date range.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == stationID))
                return new List<AppDbContext.WebStationStatsGet_Result>();
            return AppDbContext.WebStationStatsGet(stationID, dateStart, dateEnd).ToList();
        }

        [HttpGet]
        [Route("History")]
        [SwaggerOperation(Summary = "Получить историю операций по станциям самообслуживания")]
        public List<AppDbContext.WebStationsHistoryGet_Result> History_Get(Guid? libraryID,
                                                                           DateTime? dateStart, DateTime? dateEnd,
                                                                           string searchString,
                                                                           int? sortID, int? sortDirection,
                                                                           int? rowsOnPage, int? rowsOffset)
        {
            // The owner ID comes right after libraryID, so history is scoped by owner inside the
            // call rather than by a station check here.
            return AppDbContext.WebStationsHistoryGet(libraryID, UserContext.OwnerID,
                                                      dateStart, dateEnd,
                                                      searchString,
                                                      sortID, sortDirection,
                                                      rowsOnPage, rowsOffset).ToList();
        }

        #endregion

        #region Баннеры

        [HttpGet]
        [Route("Banners")]
        [SwaggerOperation(Summary = "Получить список баннеров")]
        public List<AppDbContext.WebStationBannersGet_Result> Banners_Get()
        {
            // Banners are listed per owner only; there is no library or station filter.
            return AppDbContext.WebStationBannersGet(UserContext.OwnerID).ToList();
        }

        [HttpGet]
        [Route("Banners/Stations")]
        [SwaggerOperation(Summary = "Получить список станций по баннеру")]
        public List<AppDbContext.WebStationsByBannerIdGet_Result> BannerStations_Get(int? bannerID)
        {
            // bannerID may be null and is passed with the owner ID as given.
            return AppDbContext.WebStationsByBannerIdGet(bannerID, UserContext.OwnerID).ToList();
        }

        [HttpPost]
        [Route("Banners")]
        [SwaggerOperation(Summary = "Добавить карточку баннера")]
        public int? Banners_Post([FromBody] BannerDTO b)
        {
            // errID starts at -1 and is passed by ref, so if WebStationBannerModify never assigns
            // it the endpoint returns -1.
            int? errID = -1;
            // The final numeric argument picks the operation, with 1 here for add, 2 in
            // Banners_Put and 0 in Banners_Delete, and every other argument is built the same way
            // in all three actions.
            AppDbContext.WebStationBannerModify(b.ID,
                                                b.Name,
                                                b.PeriodFrom,
                                                b.PeriodTo,
                                                b.Interval,
                                                b.Image,
                                                false,
                                                b.IsEnabled,
                                                UserContext.LoginId,
                                                1, ref errID);
            // The value the call left in errID is returned as the response, so the client must
            // read it to know the outcome.
            return errID;
        }

        [HttpPut]
        [Route("Banners")]
        [SwaggerOperation(Summary = "Редактировать карточку баннера")]
        public int? Banners_Put([FromBody] BannerDTO b)
        {
            int? errID = -1;
            // Same call as Banners_Post with mode 2; b.ID identifies the banner being edited.
            AppDbContext.WebStationBannerModify(b.ID,
                                                b.Name,
                                                b.PeriodFrom,
                                                b.PeriodTo,
                                                b.Interval,
                                                b.Image,
                                                false,
                                                b.IsEnabled,
                                                UserContext.LoginId,
                                                2, ref errID);
            return errID;
        }

        [HttpDelete]
        [Route("Banners")]
        [SwaggerOperation(Summary = "Удалить карточку баннера")]
        public int? Banners_Delete([FromBody] BannerDTO b)
        {
            int? errID = -1;
            // Delete still reads the whole BannerDTO from the request body and passes all of its
            // fields, with mode 0.
            AppDbContext.WebStationBannerModify(b.ID,
                                                b.Name,
                                                b.PeriodFrom,
                                                b.PeriodTo,
                                                b.Interval,
                                                b.Image,
                                                false,
                                                b.IsEnabled,
                                                UserContext.LoginId,
                                                0, ref errID);
            return errID;
        }

        [HttpPost]
        [Route("Banners/Station")]
        [SwaggerOperation(Summary = "Привязать станцию к баннеру")]
        public bool BannersStation_Post(int? bannerID, Guid? stationID)
        {
            // The last argument true attaches the station and false in BannersStation_Delete
            // detaches it; the owner ID is passed to the call and no ownership check is made here.
            AppDbContext.WebStationToBannerAttach(bannerID, stationID, UserContext.OwnerID, true);
            // True is returned whenever the call does not throw, whether or not a link was
            // actually created.
            return true;
        }

        [HttpDelete]
        [Route("Banners/Station")]
        [SwaggerOperation(Summary = "Отвязать станцию от баннера")]
        public bool BannersStation_Delete(int? bannerID, Guid? stationID)
        {
            AppDbContext.WebStationToBannerAttach(bannerID, stationID, UserContext.OwnerID, false);
            return true;
        }

        #endregion

        #region Мониторинг

        [HttpGet]
        [Route("Monitoring")]
        [SwaggerOperation(Summary = "Получить список мониторинга по станциям самообслуживания")]
        public List<AppDbContext.WebStationMonitoringGet_Result> Monitoring_Get(Guid? stationID,
                                                                                DateTime? dateStart, DateTime? dateEnd,
                                                                                string searchString,
                                                                                int? sortID, int? filterID, int? sortDirection,
                                                                                int? rowsOnPage, int? rowsOffset)
        {
            // Stations not owned by the caller produce an empty list before any monitoring query
            // runs.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == stationID))
                return new List<AppDbContext.WebStationMonitoringGet_Result>();
            return AppDbContext.WebStationMonitoringGet(stationID,
                                                        dateStart, dateEnd,
                                                        searchString,
                                                        sortID, filterID, sortDirection,
                                                        rowsOnPage, rowsOffset).ToList();
        }

        [HttpGet]
        [Route("Monitoring/Alive")]
        [SwaggerOperation(Summary = "Получить список мониторинга по станции самообслуживания")]
        public List<AppDbContext.WebStationAliveMonitoringGet_Result> MonitoringAlive_Get(Guid? stationID,
                                                                                           DateTime? date)
        {
            // Here the owner ID goes first and stationID and date are passed without the
            // station-list check the other monitoring action performs.
            return AppDbContext.WebStationAliveMonitoringGet(UserContext.OwnerID,
                                                             stationID,
                                                             date).ToList();
        }
        #endregion
    }
}
