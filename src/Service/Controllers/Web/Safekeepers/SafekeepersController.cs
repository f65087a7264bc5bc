/*
 * Exposes an HTTP API under api/SafeKeepers for storage and booking lockers: lookup types, lockers
 * and their cell contents, orders and the books in them, reader and administrator history,
 * administrators and their locker bindings, and monitoring. Each action passes its query
 * parameters or request body to one AppDbContext method and returns the rows as a list, or a bool
 * or int? for writes. Most actions scope the data by UserContext.OwnerID, either as an argument or
 * through a prior lookup that returns false or an empty list when nothing matches. Write calls
 * take a leading numeric mode, 0 on every DELETE action and 1 or 2 elsewhere, and order and
 * administrator writes read their outcome from an int? passed by ref.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Service.Controllers.Web.Safekeepers.Models;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models;
using Swashbuckle.AspNetCore.Annotations;
using AppDbContext = Service.Models.AppDbContext;

// ReSharper disable InconsistentNaming

namespace Service.Controllers.Web.Safekeepers
{

    /// <summary>
    /// Both attributes sit on the class, so they cover every action below, and each action's own
    /// Route is appended to api/SafeKeepers.
    /// </summary>
    [Permission(Role.Any)]
    [Route("api/SafeKeepers")]
    public class SafekeepersController : ApiController
    {
        /// <summary>
        /// Only hands the UserService to ApiController; the controller keeps no fields of its own.
        /// </summary>
        public SafekeepersController(UserService userService)
            : base(userService)
        {
            
        }


        [HttpGet]
        [Route("Types")]
        [SwaggerOperation(Summary = "Получить типы камер хранения и бронирования")]
        public List<AppDbContext.WebSafeKeepersTypesGet_Result> Types_Get()
        {
            // A reference lookup with no owner argument, so every caller gets the same rows;
            // ToList runs the query inside the action.
            return AppDbContext.WebSafeKeepersTypesGet().ToList();
        }


        [HttpGet]
        [Route("Types/Orders")]
        [SwaggerOperation(Summary = "Получить состояния заказов на камеры хранения и бронирования")]
        public List<AppDbContext.WebSafeKeepersOrdersStatesGet_Result> OrdersStates_Get()
        {
            return AppDbContext.WebSafeKeepersOrdersStatesGet().ToList();
        }


        [HttpGet]
        [SwaggerOperation(Summary = "Получить список камер хранения и бронирования")]
        public List<AppDbContext.WebSafeKeepersGet_Result> List_Get(Guid? libraryID)
        {
            // A null libraryID is forwarded as is, while the owner filter comes from the caller's
            // context rather than the request.
            return AppDbContext.WebSafeKeepersGet(libraryID, UserContext.OwnerID).ToList();
        }


        [HttpPut]
        [SwaggerOperation(Summary = "Редактировать карточку камеры хранения и бронирования")]
        public bool Info_Put([FromBody] SafeKeeperDTO s)
        {
            // The DTO's ID must appear among the stations returned for the caller's owner, with
            // null as the first argument; if it doesn't, the action returns false and nothing is
            // written.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == s.ID))
                return false;
            // Only ID, Name and LibraryID from the DTO reach the modify call.
            AppDbContext.WebStationModify(s.ID, s.Name, s.LibraryID);
            return true;
        }


        [HttpGet]
        [Route("Info")]
        [SwaggerOperation(Summary = "Получить информацию о содержимом ячеек определённой камеры хранения и бронирования")]
        public List<AppDbContext.WebSafeKeeperInfoGet_Result> Info_Get(Guid? safekeeperID)
        {
            return AppDbContext.WebSafeKeeperInfoGet(safekeeperID, UserContext.OwnerID).ToList();
        }


        [HttpGet]
        [Route("Orders")]
        [SwaggerOperation(Summary = "Получить список заказов для камер бронирования")]
        public List<AppDbContext.WebSafeKeepersOrdersGet_Result> Orders_Get(Guid? libraryID, DateTime? dateStart, DateTime? dateEnd,
            string searchString, int? sortID, int? sortDirection, int? rowsOnPage, int? rowsOffset)
        {
            // Owner ID is the second argument here but the first in the history calls below, so
            // argument positions must be kept per method when editing.
            return AppDbContext.WebSafeKeepersOrdersGet(libraryID, UserContext.OwnerID, dateStart, dateEnd, searchString,
                sortID, sortDirection, rowsOnPage, rowsOffset).ToList();
        }

        [HttpGet]
        [Route("Orders/Info")]
        [SwaggerOperation(Summary = "Получить информацию о заказе для камеры бронирования")]
        public List<AppDbContext.WebSafeKeeperOrderInfoGet_Result> OrderInfo_Get(int? orderID)
        {
            return AppDbContext.WebSafeKeeperOrderInfoGet(orderID, UserContext.OwnerID).ToList();
        }


        [HttpPost]
        [Route("Orders/Info")]
        [SwaggerOperation(Summary = "Добавить заказ для камеры бронирования")]
        public int? OrderInfo_Post([FromBody] OrderDTO o)
        {
            // Stays -1 in the response unless the modify call assigns the ref parameter.
            int? result = -1;

            // Mode 1, and the state argument is fixed at 1, so o.StateID is not used when adding;
            // the login comes from the DTO, not from UserContext.
            AppDbContext.WebSafeKeeperOrderModify(1,
                o.ID,
                o.Number,
                o.CellNumber, 
                o.ReaderRFID, 
                o.ReaderFIO, 
                1,
                o.SafeKeeperID,
                o.LoginID,
                ref result);

            return result;
        }


        [HttpPut]
        [Route("Orders/Info")]
        [SwaggerOperation(Summary = "Редактировать заказ для камеры бронирования")]
        public int? OrderInfo_Put([FromBody] OrderDTO o)
        {
            int? result = -1;

            // Mode 2, and unlike the add call the state comes from o.StateID.
            AppDbContext.WebSafeKeeperOrderModify(2,
                o.ID,
                o.Number,
                o.CellNumber, 
                o.ReaderRFID, 
                o.ReaderFIO, 
                o.StateID,
                o.SafeKeeperID,
                o.LoginID,
                ref result);

            return result;
        }


        [HttpDelete]
        [Route("Orders/Info")]
        [SwaggerOperation(Summary = "Отменить заказ для камеры бронирования")]
        public int? OrderInfo_Delete([FromBody] OrderDTO o)
        {
            int? result = -1;

            // Mode 0 with the whole DTO forwarded, including StateID and LoginID.
            AppDbContext.WebSafeKeeperOrderModify(0,
                o.ID,
                o.Number,
                o.CellNumber, 
                o.ReaderRFID, 
                o.ReaderFIO, 
                o.StateID,
                o.SafeKeeperID,
                o.LoginID,
                ref result);

            return result;
        }


        [HttpGet]
        [Route("Orders/Body")]
        [SwaggerOperation(Summary = "Получить список книг в заказе")]
        public List<AppDbContext.WebSafeKeeperOrderBodyGet_Result> OrderBody_Get(int? orderID)
        {
            // The order must be visible under the caller's owner; if not, an empty list is
            // returned, the same as an order with no books.
            if (!AppDbContext.WebSafeKeeperOrderInfoGet(orderID, UserContext.OwnerID).Any())
                return new List<AppDbContext.WebSafeKeeperOrderBodyGet_Result>();
            // This call takes only the order ID, so the check above is what limits it to the
            // caller's owner.
            return AppDbContext.WebSafeKeeperOrderBodyGet(orderID).ToList();
        }


        [HttpPost]
        [Route("Orders/Body")]
        [SwaggerOperation(Summary = "Добавить книгу в заказ для камеры бронирования")]
        public bool OrderBody_Put([FromBody] OrderBodyDTO b)
        {
            // Mode 1 on an HTTP POST despite the method name; the two flags are fixed at false and
            // the login comes from UserContext.LoginId.
            AppDbContext.WebSafeKeeperOrderBodyModify(1,
                b.ID, 
                b.OrderID, 
                b.BookRfid, 
                b.BookInfo,
                false, 
                false, 
                UserContext.LoginId);

            // Returns true whenever the modify call returns without throwing.
            return true;
        }


        [HttpDelete]
        [Route("Orders/Body")]
        [SwaggerOperation(Summary = "Удалить книгу из заказа для камеры бронирования")]
        public bool OrderBody_Delete([FromBody] OrderBodyDTO b)
        {
            // Mode 0 with the same fixed flags and context login as the add call.
            AppDbContext.WebSafeKeeperOrderBodyModify(0,
                b.ID, 
                b.OrderID, 
                b.BookRfid, 
                b.BookInfo,
                false, 
                false, 
                UserContext.LoginId);

            return true;
        }

        
        [HttpPost]
        [Route("Orders/Body/IsProcessed")]
        [SwaggerOperation(Summary = "Установить книге в заказе статус IsProcessed")]
        public bool BookProcessed_Post(string bookRfid, int? orderID)
        {
            // Same visibility check as OrderBody_Get, returning false instead of an empty list
            // when the order isn't found for the owner.
            if (!AppDbContext.WebSafeKeeperOrderInfoGet(orderID, UserContext.OwnerID).Any())
                return false;
            // Only the RFID and order ID are passed, so the book is located within that order by
            // its RFID.
            AppDbContext.WebSafeKeeperOrderBookProcessedSet(bookRfid, orderID);
            return true;
        }


        [HttpGet]
        [Route("History/User")]
        [SwaggerOperation(Summary = "Получить историю активности читателей для камер хранения и бронирования")]
        public List<AppDbContext.WebSafeKeeperUserHistoryGet_Result> UserHistory_Get(Guid? libraryID, DateTime? dateStart,
           DateTime? dateEnd,
           string searchString,
           int? sortID,
           int? sortDirection,
           int? rowsOnPage,
           int? rowsOffset)
        {

            // Owner ID first, then the library and date range, then search, sort and paging values
            // in the order the action received them.
            return AppDbContext.WebSafeKeeperUserHistoryGet(UserContext.OwnerID, libraryID, dateStart, dateEnd,
                searchString, sortID, sortDirection, rowsOnPage, rowsOffset).ToList();
        }


        [HttpGet]
        [Route("History/Admin")]
        [SwaggerOperation(Summary = "Получить историю активности администраторов для камер хранения и бронирования")]
        public List<AppDbContext.WebSafeKeeperAdminHistoryGet_Result> AdminHistory_Get(Guid? libraryID, DateTime? dateStart,
           DateTime? dateEnd,
           string searchString,
           int? sortID,
           int? sortDirection,
           int? rowsOnPage,
           int? rowsOffset)
        {

            return AppDbContext.WebSafeKeeperAdminHistoryGet(UserContext.OwnerID, libraryID, dateStart, dateEnd,
                searchString, sortID, sortDirection, rowsOnPage, rowsOffset).ToList();
        }


        [HttpGet]
        [Route("Administrators")]
        [SwaggerOperation(Summary = "Получить список администраторов для камер хранения и бронирования")]
        public List<AppDbContext.WebSafeKeeperMastersGet_Result> Masters_Get(string searchString, int? sortID,
            int? filterID, int? sortDirection, int? rowsOnPage, int? rowsOffset)
        {
            // Unlike the history lists, this one has no library or date filter and takes an extra
            // filterID.
            return AppDbContext.WebSafeKeeperMastersGet(UserContext.OwnerID, searchString, sortID, filterID,
                sortDirection,
                rowsOnPage, rowsOffset).ToList();
        }


        [HttpPost]
        [Route("Administrators")]
        [SwaggerOperation(Summary = "Добавить администратора камер бронирования")]
        public int? Master_Post([FromBody] SafeKeeperAdministratorDTO a)
        {
            int? result = -1;

            // Mode 1; the owner from the caller's context is passed with the administrator fields.
            AppDbContext.WebSafeKeeperMasterModify(1,
                a.ID,
                a.Rfid,
                a.FirstName,
                a.SecondName,
                a.LastName,
                UserContext.OwnerID,
                ref result);

            return result;
        }


        [HttpPut]
        [Route("Administrators")]
        [SwaggerOperation(Summary = "Редактировать карточку администратора камер бронирования")]
        public int? Master_Put([FromBody] SafeKeeperAdministratorDTO a)
        {
            int? result = -1;

            // Mode 2 with the same arguments as adding, so the DTO's ID and the context owner go
            // to the modify call.
            AppDbContext.WebSafeKeeperMasterModify(2,
                a.ID,
                a.Rfid,
                a.FirstName,
                a.SecondName,
                a.LastName,
                UserContext.OwnerID,
                ref result);

            return result;
        }


        [HttpDelete]
        [Route("Administrators")]
        [SwaggerOperation(Summary = "Удалить карточку администратора камер бронирования")]
        public int? Master_Delete([FromBody] SafeKeeperAdministratorDTO a)
        {
            int? result = -1;

            // Mode 0 with the whole DTO forwarded.
            AppDbContext.WebSafeKeeperMasterModify(0,
                a.ID,
                a.Rfid,
                a.FirstName,
                a.SecondName,
                a.LastName,
                UserContext.OwnerID,
                ref result);

            return result;
        }


        [HttpGet]
        [Route("Administrators/Info")]
        [SwaggerOperation(Summary = "Получить список камер хранения и бронирования, привязанных к администратору")]
        public List<AppDbContext.WebSafeKeepersByMasterIdGet_Result> MasterInfo_Get(int? administratorID)
        {
            // Owner first, then the administrator ID.
            return AppDbContext.WebSafeKeepersByMasterIdGet(UserContext.OwnerID, administratorID).ToList();
        }


        [HttpPut]
        [Route("Administrators/Info")]
        [SwaggerOperation(Summary = "Редактировать привязку камер хранения и бронирования к администратору")]
        public bool MasterInfo_Put([FromBody] SafekeeperAndAdministratorDTO s)
        {
            // Mode 1 with only the two IDs, no owner argument; returns true whenever the call
            // returns without throwing.
            AppDbContext.WebSafeKeeperByMasterModify(1,
                s.SafekeeperID,
                s.AdministratorID);
            return true;
        }


        [HttpDelete]
        [Route("Administrators/Info")]
        [SwaggerOperation(Summary = "Редактировать привязку камер хранения и бронирования к администратору")]
        public bool MasterInfo_Delete([FromBody] SafekeeperAndAdministratorDTO s)
        {
            // Mode 0 with the same two IDs as the binding call above.
            AppDbContext.WebSafeKeeperByMasterModify(0,
                s.SafekeeperID,
                s.AdministratorID);
            return true;
        }


        [HttpGet]
        [Route("Monitoring")]
        [SwaggerOperation(Summary = "Получить список мониторинга по камерам хранения и бронирования")]
        public List<AppDbContext.WebStationMonitoringGet_Result> Monitoring_Get(Guid? safekeeperID, DateTime? dateStart,
            DateTime? dateEnd, string searchString, int? sortID, int? filterID, int? sortDirection, int? rowsOnPage,
            int? rowsOffset)
        {


            // The locker must be among the stations returned for the caller's owner, otherwise an
            // empty list is returned.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == safekeeperID))
                return new List<AppDbContext.WebStationMonitoringGet_Result>();
            // The monitoring call takes no owner argument, so the check above is what scopes its
            // rows.
            return AppDbContext.WebStationMonitoringGet(safekeeperID, dateStart,
                dateEnd, searchString, sortID, filterID, sortDirection, rowsOnPage, rowsOffset).ToList();
        }
    }
}
