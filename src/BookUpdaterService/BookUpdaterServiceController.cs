/*
 * Exposes POST endpoints under api.svc/book through which a book-updating client reads lists of
 * book codes and writes book details, storage state and its own online status. Each action takes a
 * JSON body and forwards its fields to one AppDbContext call inherited from ApiController. It then
 * returns either the codes projected from the result rows or a fixed true. No state is kept
 * between calls, so the actions can be called in any order.
 */
using Service.Controllers.Services.BookUpdaterService.Models;
using Service.Models;
using Swashbuckle.AspNetCore.Annotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Service.Core.Storage;

namespace Service.Controllers.Services.Book_Updater_Service
/// <summary>
/// Контроллер взаимодействия сервиса BookUpdaterService с БД
/// </summary>
{

    /// <summary>
    /// AllowAnonymous lets every action here run without an authenticated user. The class Route
    /// prefix combines with each action's Route, so BookCodeGet becomes api.svc/book/BookCodeGet.
    /// </summary>
    [AllowAnonymous]
    [Route("api.svc/book")]
    public class BookUpdaterServiceController : ApiController
    {

        /// <summary>
        /// The UserService is only passed on to the base constructor; nothing in this controller
        /// uses it directly.
        /// </summary>
        public BookUpdaterServiceController(UserService userService) : base(userService)
        {
        }


        [HttpPost]
        [Route("BookCodeGet")]
        [SwaggerOperation(Summary = "Получить список RFID-кодов книг, у которых не обновлена информация в БД")]
        public List<string> BookCode_Get([FromBody] LibraryDTO l)
        {

            // Only the BookCode column of each returned row is kept, and an empty result gives an
            // empty list rather than null.
            return AppDbContext.BookBookCodeGet(l.LibraryID).Select(b => b.BookCode).ToList();
        }


        [HttpPost]
        [Route("BookFullInfoUpdate")]
        [SwaggerOperation(Summary = "Обновить информацию о книге со списком авторов")]
        public bool BookFullInfoUpdate([FromBody] BookFullInfoDTO b)
        {

            // true is returned whenever the call completes; a database error surfaces as an
            // exception, never as false.
            AppDbContext.BookBookFullInfoUpdate(b.BookCode, b.BookName, b.AuthorsName, b.BookPlace, b.IsBook, b.LibraryID, b.StateID);

            return true;
        }


        [HttpPost]
        [Route("BookInfoUpdate")]
        [SwaggerOperation(Summary = "Обновить информацию о книге")]
        public bool BookInfoUpdate([FromBody] BookFullInfoDTO b)
        {

            // Takes the same body type as BookFullInfoUpdate, but AuthorsName and StateID are not
            // passed on here.
            AppDbContext.BookBookInfoUpdate(b.BookCode, b.BookName, b.BookPlace, b.IsBook, b.LibraryID);

            return true;
        }


        [HttpPost]
        [Route("BookKeepingUpdate")]
        [SwaggerOperation(Summary = "Обновить информацию о книге в хранении фонда")]
        public bool BookKeepingUpdate([FromBody] BookKeepingDTO b)
        {

            AppDbContext.BookBookKeepingUpdate(b.LibraryID, b.BookCode, b.StateID);

            return true;
        }


        [HttpPost]
        [Route("BookCacheGet")]
        [SwaggerOperation(Summary = "Получить список RFID-кодов книг, у которых не обновлена информация в БД для хранения фонда")]
        public List<string> BooksCache_Get([FromBody] LibraryDTO l)
        {

            return AppDbContext.BookBooksCacheGet(l.LibraryID).Select(b => b.BookCode).ToList();
        }


        [HttpPost]
        [Route("NewBooksFromBooksCacheGet")]
        [SwaggerOperation(Summary = "Получить список RFID-кодов книг, у которых не обновлена информация в БД для хранения фонда", Description = "Новый метод для отсечки старых служб")]
        public List<string> NewBooksFromBooksCache_Get([FromBody] LibraryDTO l)
        {

            // Runs the same query and projection as BooksCache_Get, so both routes return
            // identical lists for the same library.
            return AppDbContext.BookBooksCacheGet(l.LibraryID).Select(b => b.BookCode).ToList();
        }


        [HttpPost]
        [Route("ServiceOnlineSet")]
        [SwaggerOperation(Summary = "Установить статус службы BookUpdater онлайн")]
        public bool ServiceOnlineSet([FromBody] BookUpdaterServiceDTO s)
        {

            // Version is forwarded as the raw string from the body, with no format check here.
            AppDbContext.BookServiceOnlineSet(s.LibraryID, s.Version);

            return true;
        }
    }
}
