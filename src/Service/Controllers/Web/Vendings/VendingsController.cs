/*
 * Exposes HTTP endpoints under api/Vendings for mini-libraries: listing them, editing a station
 * card, and reading contents, orders, history and monitoring rows. Each action is a thin wrapper
 * around one or two AppDbContext calls, and most of them pass UserContext.OwnerID so results are
 * limited to the caller's owner. Order header and order body changes go through shared modify
 * procedures, and the HTTP verb picks the integer mode passed as the first argument. Station
 * editing, book processing and monitoring first check that the target belongs to the owner, then
 * act.
 */
using Service.Controllers.Web.SmartShelves.Models;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models.AppDbContext;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Service.Controllers.Web.Vendings
{
    /// <summary>
    /// Any role is allowed at class level, so per-owner filtering happens inside the individual
    /// actions rather than through the role check.
    /// </summary>
    [Permission(Role.Any)]
    [Route("api/Vendings")]
    public class VendingsController : ApiController
    {
        /// <summary>
        /// The base ApiController receives the UserService, and the UserContext and AppDbContext
        /// used below come from that base.
        /// </summary>
        public VendingsController(UserService userService) : base(userService) { }

        /// <summary>
        /// Получить список мини-библиотек
        /// </summary>
        [HttpGet]
        [SwaggerOperation(Summary = "Получить список мини-библиотек")]
        public List<WebVendingsGet_Result> List_Get(Guid? libraryID) => AppDbContext.WebVendingsGet(libraryID, UserContext.OwnerID).ToList();

        /// <summary>
        /// Редактировать карточку мини-библиотеки
        /// </summary>
        [HttpPut]
        [SwaggerOperation(Summary = "Редактировать карточку мини-библиотеки")]
        public bool Put([FromBody] StationDTO station)
        {
            // The station ID must appear among the stations returned for the caller's owner.
            // Otherwise the method returns false before anything is changed.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == station.ID))
                return false;
            // Only the name and library link are passed on, so other fields of the StationDTO are
            // ignored by this action.
            AppDbContext.WebStationModify(station.ID, station.Name, station.LibraryID);
            return true;
        }

        /// <summary>
        /// Получить информацию о содержимом мини-библиотеки
        /// </summary>
        [HttpGet]
        [Route("State")]
        [SwaggerOperation(Summary = "Получить информацию о содержимом мини-библиотеки")]
        public List<WebVendingStateGet_Result> State_Get(Guid? stationID, string searchString, int? rowsOnPage, int? rowsOffset) => AppDbContext.WebVendingStateGet(stationID, searchString, rowsOnPage, rowsOffset).ToList();

        /// <summary>
        /// Получить список заказов для мини-библиотек
        /// </summary>
        [HttpGet]
        [Route("Orders")]
        [SwaggerOperation(Summary = "Получить список заказов для мини-библиотек")]
        public List<WebVendingOrdersGet_Result> Orders_Get(Guid? libraryID, DateTime? dateStart, DateTime? dateEnd, string searchString, int? sortID, int? sortDirection, int? rowsOnPage, int? rowsOffset)
        {
            // Sorting, filtering and paging values go to the procedure unchanged. For example,
            // rowsOnPage=20 with rowsOffset=40 is passed exactly as sent, with no range check
            // here.
            return AppDbContext.WebVendingOrdersGet(libraryID, UserContext.OwnerID, dateStart, dateEnd, searchString, sortID, sortDirection, rowsOnPage, rowsOffset).ToList();
        }

        /// <summary>
        /// Получить информацию о заказе для мини-библиотеки
        /// </summary>
        [HttpGet]
        [Route("Orders/Info")]
        [SwaggerOperation(Summary = "Получить информацию о заказе для мини-библиотеки")]
        public List<WebSafeKeeperOrderInfoGet_Result> OrderInfo_Get(int? orderID)
        {
            // The owner ID is passed together with orderID, so whether an order outside the
            // caller's owner is returned depends on the procedure.
            return AppDbContext.WebSafeKeeperOrderInfoGet(orderID, UserContext.OwnerID).ToList();
        }


        /// <summary>
        /// Добавить заказ для мини-библиотеки
        /// </summary>
        [HttpPost]
        [Route("Orders/Info")]
        [SwaggerOperation(Summary = "Добавить заказ для мини-библиотеки", Description = "CellNumber: null")]
        public int? OrderInfo_Post([FromBody] Safekeepers.Models.OrderDTO o)
        {
            // Seeded with -1 because it is passed by ref below. If the procedure does not assign
            // it, the caller gets -1 back.
            int? orderID = -1;

            // Mode 1 is used for POST. Cell number is passed as null, as the Swagger description
            // notes, and the login ID of the caller is recorded.
            AppDbContext.WebSafeKeeperOrderModify(1, o.ID, o.Number, null, o.ReaderRFID, o.ReaderFIO, 1, o.SafeKeeperID, UserContext.LoginID, ref orderID);

            return orderID;
        }

        /// <summary>
        /// Редактировать заказ для мини-библиотеки
        /// </summary>
        [HttpPut]
        [Route("Orders/Info")]
        [SwaggerOperation(Summary = "Редактировать заказ для мини-библиотеки", Description = "CellNumber: null")]
        public int? OrderInfo_Put([FromBody] Safekeepers.Models.OrderDTO o)
        {
            int? orderID = -1;

            // Same call as the POST action, but with mode 2, for PUT.
            AppDbContext.WebSafeKeeperOrderModify(2, o.ID, o.Number, null, o.ReaderRFID, o.ReaderFIO, 1, o.SafeKeeperID, UserContext.LoginID, ref orderID);

            return orderID;
        }

        /// <summary>
        /// Отменить заказ для камеры мини-библиотеки
        /// </summary>
        [HttpDelete]
        [Route("Orders/Info")]
        [SwaggerOperation(Summary = "Отменить заказ для камеры мини-библиотеки")]
        public int? OrderInfo_Delete([FromBody] Safekeepers.Models.OrderDTO o)
        {
            int? orderID = -1;

            // Mode 0 is used for DELETE. Unlike add and edit, the DTO's CellNumber is passed
            // through here.
            AppDbContext.WebSafeKeeperOrderModify(0, o.ID, o.Number, o.CellNumber, o.ReaderRFID, o.ReaderFIO, 1, o.SafeKeeperID, UserContext.LoginID, ref orderID);

            return orderID;
        }

        /// <summary>
        /// Добавить книгу в заказ для мини-библиотеки
        /// </summary>
        [HttpPost]
        [Route("Orders/Body")]
        [SwaggerOperation(Summary = "Добавить книгу в заказ для мини-библиотеки")]
        public bool OrderBody_Put([FromBody] Safekeepers.Models.OrderBodyDTO b)
        {

            // Mode 1 for adding a book. Both boolean arguments are fixed to false, and the result
            // is always true whatever the procedure does.
            AppDbContext.WebSafeKeeperOrderBodyModify(1, b.ID, b.OrderID, b.BookRfid, b.BookInfo, false, false, UserContext.LoginId);

            return true;
        }

        /// <summary>
        /// Удалить книгу из заказа для мини-библиотеки
        /// </summary>
        [HttpDelete]
        [Route("Orders/Body")]
        [SwaggerOperation(Summary = "Удалить книгу из заказа для мини-библиотеки")]
        public bool OrderBody_Delete([FromBody] Safekeepers.Models.OrderBodyDTO b)
        {

            // Mode 0 for removing a book, with the same fixed false flags and an unconditional
            // true result.
            AppDbContext.WebSafeKeeperOrderBodyModify(0, b.ID, b.OrderID, b.BookRfid, b.BookInfo, false, false, UserContext.LoginId);

            return true;
        }

        /// <summary>
        /// Установить книге в заказе статус IsProcessed
        /// </summary>
        [HttpPost]
        [Route("Orders/Body/IsProcessed")]
        [SwaggerOperation(Summary = "Установить книге в заказе статус IsProcessed")]
        public bool BookProcessed_Post(string bookRfid, int? orderID)
        {
            // The order counts as accessible when the info query for this owner returns at least
            // one row. If it returns none, the method gives false without changing anything.
            if (!AppDbContext.WebSafeKeeperOrderInfoGet(orderID, UserContext.OwnerID).Any())
                return false;
            AppDbContext.WebVendingOrderBookProcessedSet(bookRfid, orderID);
            return true;
        }


        /// <summary>
        /// Получить историю активности для мини-библиотек
        /// </summary>
        [HttpGet]
        [Route("History")]
        [SwaggerOperation(Summary = "Получить историю активности для мини-библиотек")]
        public List<WebVendingsHistoryGet_Result> UserHistory_Get(Guid? libraryID, DateTime? dateStart, DateTime? dateEnd, string searchString, int? sortID, int? sortDirection, int? rowsOnPage, int? rowsOffset)
        {
            // Parameters are passed in the same order as for the orders list, and
            // UserContext.OwnerID is again the second argument.
            return AppDbContext.WebVendingsHistoryGet(libraryID, UserContext.OwnerID, dateStart, dateEnd, searchString, sortID, sortDirection, rowsOnPage, rowsOffset).ToList();
        }

        /// <summary>
        /// Получить список мониторинга по мини-библиотекам
        /// </summary>
        [HttpGet]
        [Route("Monitoring")]
        [SwaggerOperation(Summary = "Получить список мониторинга по мини-библиотекам")]
        public List<WebStationMonitoringGet_Result> Monitoring_Get(Guid? stationID, DateTime? dateStart, DateTime? dateEnd, string searchString, int? sortID, int? filterID, int? sortDirection, int? rowsOnPage, int? rowsOffset)
        {
            // If the station is not among the owner's stations, the method returns an empty list
            // instead of an error, so callers cannot tell a missing station from one with no rows.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == stationID))
                return new List<WebStationMonitoringGet_Result>();
            return AppDbContext.WebStationMonitoringGet(stationID, dateStart, dateEnd, searchString, sortID, filterID, sortDirection, rowsOnPage, rowsOffset).ToList();
        }

    }
}
