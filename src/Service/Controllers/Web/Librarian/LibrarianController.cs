/*
 * Exposes the api/Patrons endpoints, which list patrons, create and edit them, attach an RFID card
 * or photo, and return a stats dashboard. Each action hands its input to an AppDbContext method
 * and scopes it by UserContext.OwnerID. Create and edit use the same modify call and differ only
 * in the mode number. The RFID and photo actions first check that the patron appears in the
 * owner's reader list, because their setter calls take no owner ID.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Linq;
using AppDbContext = Service.Models.AppDbContext;

namespace Service.Controllers.Web.Librarian
{
    /// <summary>
    /// Библиотекарь
    /// </summary>
    [Permission(Core.Permission.Role.Any)]
    [Route("api/Patrons")]
    public class LibrarianController : ApiController
    {
        /// <summary>
        /// The constructor only forwards the UserService to the base controller; the UserContext
        /// used by the actions is not set here.
        /// </summary>
        public LibrarianController(UserService userService) : base(userService) { }

        /// <summary>
        /// Получить список читателей
        /// </summary>
        /// <param name="searchString">Строка поиска</param>
        /// <param name="sortID">Колонка из которых можно сортировать
        /// ID = 1
        /// SerialNumber = 2
        /// Name = 3
        /// LastVisit = 4
        /// DataVisitsCount = 5
        /// </param>
        /// <param name="sortDirection">Направление сортировки (0 = Ascending, 1 = Descending)</param>
        /// <param name="rowsOnPage">кол-во строк на 1 странице</param>
        /// <param name="rowsOffset">номер страницы</param>
        [HttpGet]
        [Route("List")]
        [SwaggerOperation(Summary = "Получить список читателей")]
        public List<AppDbContext.WebLibReadersGet_Result> List_Get(string searchString, int? sortID, int? sortDirection, int? rowsOnPage, int? rowsOffset)
        {
            // Search, sort and paging values go through unchanged, nulls included, and ToList
            // enumerates the result into a complete list before it is returned.
            return AppDbContext.WebLibReadersGet(UserContext.OwnerID, searchString, sortID, sortDirection, rowsOnPage, rowsOffset).ToList();
        }

        /// <summary>
        /// Добавить нового читателя
        /// </summary>
        /// <param name="p">Данные читателя</param>
        [HttpPost]
        [SwaggerOperation(Summary = "Добавить нового читателя")]
        public int? Patron_Post([FromBody] Models.PatronDTO p)
        {
            // newID starts at -1 and is passed by ref, so the caller gets -1 unless the modify
            // call writes a new value.
            int? newID = -1;
            // Mode 1 here and mode 2 in Patron_Put are the only difference between the create and
            // edit calls.
            AppDbContext.WebLibReaderModify(1, p.ID, p.Name, p.AbisCode, p.RfidCode, p.SerialNumber, p.Email, ref newID, UserContext.OwnerID);
            return newID;
        }


        /// <summary>
        /// Редактировать читателя
        /// </summary>
        /// <param name="p">Данные читателя</param>
        [HttpPut]
        [SwaggerOperation(Summary = "Редактировать читателя")]
        public int? Patron_Put([FromBody] Models.PatronDTO p)
        {
            int? newID = -1;
            AppDbContext.WebLibReaderModify(2, p.ID, p.Name, p.AbisCode, p.RfidCode, p.SerialNumber, p.Email, ref newID, UserContext.OwnerID);
            return newID;
        }

        /// <summary>
        /// Привязать дополнительную RFID-карту к читателю
        /// </summary>
        /// <param name="p">Данные читателя</param>
        [HttpPut]
        [Route("Rfid")]
        [SwaggerOperation(Summary = "Привязать дополнительную RFID-карту к читателю",
                          Description = "Для удаления карты нужно передать rfidCode: null")]
        public bool Rfid_Put([FromBody] Models.PatronRfidDTO p)
        {
            // Loads the owner's whole reader list, with no search, sort or paging, and looks for
            // PatronID; if it is absent, the action returns false and changes nothing.
            if (!AppDbContext.WebLibReadersGet(UserContext.OwnerID, null, null, null, null, null).Any(x => x.ID == p.PatronID))
                return false;
            // This setter takes no owner ID, so the check above is what limits it to the caller's
            // patrons.
            AppDbContext.WebReaderRfidCodeSet(p.PatronID, p.RfidCode);
            return true;
        }

        /// <summary>
        /// Привязать фото к читателю
        /// </summary>
        /// <param name="p">Данные читателя</param>
        [HttpPut]
        [Route("Photo")]
        [SwaggerOperation(Summary = "Привязать фото к читателю",
                              Description = "Для удаления фото нужно передать photo: null")]
        public bool Photo_Put([FromBody] Models.PatronPhotoDTO p)
        {
            // The same owner check as Rfid_Put, run before the photo is written.
            if (!AppDbContext.WebLibReadersGet(UserContext.OwnerID, null, null, null, null, null).Any(x => x.ID == p.PatronID))
                return false;
            AppDbContext.WebReaderPhotoModify(p.PatronID, p.Photo);
            return true;
        }

        /// <summary>
        /// Получить дашборд по читателям
        /// </summary>
        [HttpGet]
        [Route("Dashboard")]
        [SwaggerOperation(Summary = "Получить дашборд по читателям")]
        public List<AppDbContext.WebReadersStatsGet_Result> Dashboard_Get()
        {
            // The stats are filtered only by the owner ID.
            return AppDbContext.WebReadersStatsGet(UserContext.OwnerID).ToList();
        }
    }
}
