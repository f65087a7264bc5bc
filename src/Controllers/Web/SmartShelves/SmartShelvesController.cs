/*
 * Serves the api/SmartShelves endpoints, and each one forwards its query or edit to a matching
 * AppDbContext call and returns the rows as a list. Smart shelves are handled as stations here:
 * the edit, statistics and monitoring endpoints first load every station visible to
 * UserContext.OwnerID and act only if the requested ID is among them. The books, dashboard and
 * returns endpoints pass stationID straight to their query with no such lookup. Paging, search and
 * date arguments are never checked or defaulted here and reach the data calls unchanged.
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


namespace Service.Controllers.Web.SmartShelves
{
    /// <summary>
    /// Role.Any lets any role reach every action, so the per-owner station lookups inside the
    /// actions are the only narrowing applied in this class.
    /// </summary>
    [Permission(Role.Any)]
    [Route("api/SmartShelves")]
    public class SmartShelvesController : ApiController
    {

        public SmartShelvesController(UserService userService) : base(userService)
        {

        }

        [HttpGet]
        [SwaggerOperation(Summary = "Получить список умных полок")]
        public List<AppDbContext.WebSmartShelvesGet_Result> List_Get(Guid? libraryID)
        {
            // libraryID may be null and is sent as given together with the caller's owner ID, so
            // any library or owner filtering happens inside WebSmartShelvesGet; ToList runs the
            // query before the result is serialized.
            return AppDbContext.WebSmartShelvesGet(libraryID, UserContext.OwnerID).ToList();
        }

        [HttpPut]
        [SwaggerOperation(Summary = "Редактировать карточку умной полки")]
        public bool Put([FromBody] StationDTO s)
        {
            // The ownership check reads the station list, with a null library meaning all
            // libraries for this owner, rather than the smart shelf list; an ID absent from it
            // makes the method return false and nothing is written.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == s.ID))
                return false;
            // Only Name and LibraryID from the DTO are written, and true is returned once the call
            // completes without throwing.
            AppDbContext.WebStationModify(s.ID, s.Name, s.LibraryID);
            return true;
        }

        #region Книги + дашборд

        [HttpGet]
        [Route("Books")]
        [SwaggerOperation(Summary = "Получить список книг на умной полке")]
        public List<AppDbContext.WebSmartShelfBooksOnlineGet_Result> Books_Get(Guid? stationID,
                                                                               string searchString,
                                                                               int? rowsOnPage, int? rowsOffset
                                                                              )
        {
            // rowsOnPage and rowsOffset go through as given, so with 20 and 40 the call receives
            // those numbers; what null means for paging is decided by WebSmartShelfBooksOnlineGet.
            return AppDbContext.WebSmartShelfBooksOnlineGet(stationID, searchString, rowsOnPage, rowsOffset).ToList();
        }

        [HttpGet]
        [Route("Dashboard")]
        [SwaggerOperation(Summary = "Получить дашборд по умной полке")]
        public List<AppDbContext.WebSmartShelfDashboardGet_Result> Dashboard_Get(Guid? stationID)
        {
            return AppDbContext.WebSmartShelfDashboardGet(stationID).ToList();
        }

        [HttpGet]
        [Route("Returns")]
        [SwaggerOperation(Summary = "Получить возвраты по умной полке")]
        public List<AppDbContext.WebSmartShelfReturnsGet_Result> Returns_Get(Guid? stationID,
                                                                             DateTime? dateStart, DateTime? dateEnd,
                                                                             string searchString,
                                                                             int? rowsOnPage, int? rowsOffset
                                                                              )
        {
            // dateStart and dateEnd may each be null and are passed as given, with no check that
            // the start comes before the end.
            return AppDbContext.WebSmartShelfReturnsGet(stationID, dateStart, dateEnd, searchString, rowsOnPage, rowsOffset).ToList();
        }

        #endregion

        [HttpGet]
        [Route("Stats")]
        [SwaggerOperation(Summary = "Получить статистику по умной полке")]
        public List<AppDbContext.WebStationStatsGet_Result> Stats_Get(Guid? stationID, DateTime? dateStart, DateTime? dateEnd)
        {
            // When stationID is not among the owner's stations the caller gets an empty list
            // instead of an error, which the client cannot tell apart from a station that has no
            // statistics.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == stationID))
                return new List<AppDbContext.WebStationStatsGet_Result>();
            return AppDbContext.WebStationStatsGet(stationID, dateStart, dateEnd).ToList();
        }

        #region Мониторинг

        [HttpGet]
        [Route("Monitoring")]
        [SwaggerOperation(Summary = "Получить список мониторинга по умным полкам")]
        public List<AppDbContext.WebStationMonitoringGet_Result> Monitoring_Get(Guid? stationID,
                                                                                DateTime? dateStart, DateTime? dateEnd,
                                                                                string searchString,
                                                                                int? sortID, int? filterID, int? sortDirection,
                                                                                int? rowsOnPage, int? rowsOffset)
        {
            // The same ownership check as Stats_Get; sorting, filtering and paging codes are
            // forwarded unchanged once the station passes it.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == stationID))
                return new List<AppDbContext.WebStationMonitoringGet_Result>();
            return AppDbContext.WebStationMonitoringGet(stationID,
                                                        dateStart, dateEnd,
                                                        searchString,
                                                        sortID, filterID, sortDirection,
                                                        rowsOnPage, rowsOffset).ToList();
        }
        #endregion
    }
}
