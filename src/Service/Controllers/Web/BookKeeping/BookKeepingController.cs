/*
 * Exposes the owner's library floor layout over HTTP: sections, bookcases, shelves, shelf cells,
 * the books in a cell, station coordinates, background image and opacity, and environment items.
 * Each action makes one or two database procedure calls through AppDbContext and passes
 * UserContext.OwnerID in every one. Add, edit and delete go through a single Modify procedure per
 * entity, told apart by an operation code: the Post action passes 1, Put passes 2 and Delete
 * passes 0. Cell, station, background and environment writes first look the target up in the
 * owner's own list and return false if it is missing; the other writes return true once the call
 * returns.
 */
using Microsoft.AspNetCore.Mvc;
using Service.Controllers.Web.BookKeeping.Models;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models;
using Swashbuckle.AspNetCore.Annotations;
using AppDbContext = Service.Models.AppDbContext;

namespace Service.Controllers.Web.BookKeeping
{
    /// <summary>
    /// The permission and route prefix apply to every action, and each sub-route serves several
    /// actions that differ only by HTTP verb, so Delete requests must carry their DTO in the body.
    /// </summary>
    [Permission(Role.Any)]
    [Route("api/BookKeeping")]
    public class BookKeepingController : ApiController
    {
        /// <summary>
        /// Only forwards the user service to the base controller; the class keeps no state of its
        /// own.
        /// </summary>
        public BookKeepingController(UserService userService) : base(userService) { }

        /// <summary>
        /// Получить секции
        /// </summary>
        /// <param name="libraryID">ID библиотеки</param>
        /// <returns>Список секций</returns>
        [HttpGet, Route("CaseSections")]
        [SwaggerOperation(Summary = "Получить секции")]
        public List<AppDbContext.WebBkBookCaseSectionsGet_Result> CaseSections_Get(Guid? libraryID)
        {
            // A null libraryID is passed through to the procedure unchanged; ToList runs the query
            // before the list is returned.
            return AppDbContext.WebBkBookCaseSectionsGet(libraryID, UserContext.OwnerID).ToList();
        }
        /// <summary>
        /// Добавить секцию
        /// </summary>
        /// <param name="s">Класс секции</param>
        /// <returns>Результат операции</returns>
        [HttpPost, Route("CaseSections")]
        [SwaggerOperation(Summary = "Добавить секцию")]
        public bool Section_Post([FromBody] SectionDTO s)
        {
            // The section procedure takes its operation code last, whereas the case, shelf, cell
            // and environment procedures take it first.
            AppDbContext.WebBkBookCaseSectionModify(s.SectionID, s.SectionName, s.LibraryID, UserContext.OwnerID, 1);
            return true;
        }

        /// <summary>
        /// Редактировать секцию
        /// </summary>
        /// <param name="s">Класс секции</param>
        /// <returns>Результат операции</returns>
        [HttpPut, Route("CaseSections")]
        [SwaggerOperation(Summary = "Редактировать секцию")]
        public bool Section_Put([FromBody] SectionDTO s)
        {
            // Same call as Section_Post except for code 2; whether SectionID is used for matching
            // is decided by the procedure, and true is returned no matter how many rows changed.
            AppDbContext.WebBkBookCaseSectionModify(s.SectionID, s.SectionName, s.LibraryID, UserContext.OwnerID, 2);
            return true;
        }

        /// <summary>
        /// Удалить секцию
        /// </summary>
        /// <param name="s">Класс секции</param>
        /// <returns>Результат операции</returns>
        [HttpDelete, Route("CaseSections")]
        [SwaggerOperation(Summary = "Удалить секцию")]
        public bool Section_Delete([FromBody] SectionDTO s)
        {
            // All DTO fields are sent even for a delete, so a client may leave the name empty.
            AppDbContext.WebBkBookCaseSectionModify(s.SectionID, s.SectionName, s.LibraryID, UserContext.OwnerID, 0);
            return true;
        }

        /// <summary>
        /// Получить список стеллажей и полок
        /// </summary>
        /// <param name="sectionID">ID секции</param>
        /// <param name="libraryID">ID библиотеки</param>
        /// <returns>Список стеллажей и полок</returns>
        [HttpGet, Route("CasesAndShelves")]
        [SwaggerOperation(Summary = "Получить список стеллажей и полок")]
        public List<AppDbContext.WebBkBookCasesAndShelvesGet_Result> CasesAndShelves_Get(int? sectionID, Guid? libraryID)
        {
            // Both filters may be null; Cell_Post calls this procedure with both null to get every
            // shelf the owner has.
            return AppDbContext.WebBkBookCasesAndShelvesGet(sectionID, libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Добавить стеллаж
        /// </summary>
        /// <param name="c">Класс стеллажа</param>
        /// <returns>Результат операции</returns>
        [HttpPost, Route("Case")]
        [SwaggerOperation(Summary = "Добавить стеллаж")]
        public bool Case_Post([FromBody] CaseDTO c)
        {
            // No ownership lookup is done here, unlike the cell and environment writes; the owner
            // ID is handed to the procedure along with the data.
            AppDbContext.WebBkBookCaseModify(1, c.CaseID, c.CaseName, c.Coordinates, c.SectionID, c.LibraryID, UserContext.OwnerID);
            return true;
        }

        /// <summary>
        /// Редактировать стеллаж
        /// </summary>
        /// <returns>Результат операции</returns>
        [HttpPut, Route("Case")]
        [SwaggerOperation(Summary = "Редактировать стеллаж")]
        public bool Case_Put([FromBody] CaseDTO c)
        {
            // Code 2 with the same argument list as Case_Post, so CaseID has to identify an
            // existing case.
            AppDbContext.WebBkBookCaseModify(2, c.CaseID, c.CaseName, c.Coordinates, c.SectionID, c.LibraryID, UserContext.OwnerID);
            return true;
        }

        /// <summary>
        /// Удалить стеллаж
        /// </summary>
        /// <param name="c">Класс стеллажа</param>
        /// <returns>Результат операции</returns>
        [HttpDelete, Route("Case")]
        [SwaggerOperation(Summary = "Удалить стеллаж")]
        public bool Case_Delete([FromBody] CaseDTO c)
        {
            // Code 0; true is returned after the call, and an exception from the procedure reaches
            // the client as an error rather than false.
            AppDbContext.WebBkBookCaseModify(0, c.CaseID, c.CaseName, c.Coordinates, c.SectionID, c.LibraryID, UserContext.OwnerID);
            return true;
        }

        /// <summary>
        /// Добавить полку
        /// </summary>
        /// <param name="s">Класс полки</param>
        /// <returns>Результат операции</returns>
        [HttpPost, Route("Shelf")]
        [SwaggerOperation(Summary = "Добавить полку")]
        public bool Shelf_Post([FromBody] ShelfDTO s)
        {
            // The shelf procedure takes the code first and needs the parent CaseID as well as the
            // shelf fields.
            AppDbContext.WebBkBookShelfModify(1, s.CaseID, s.ShelfID, s.ShelfName, UserContext.OwnerID);
            return true;
        }

        /// <summary>
        /// Редактировать полку
        /// </summary>
        /// <param name="s">Класс полки</param>
        /// <returns>Результат операции</returns>
        [HttpPut, Route("Shelf")]
        [SwaggerOperation(Summary = "Редактировать полку")]
        public bool Shelf_Put([FromBody] ShelfDTO s)
        {
            // Code 2, otherwise the same as Shelf_Post.
            AppDbContext.WebBkBookShelfModify(2, s.CaseID, s.ShelfID, s.ShelfName, UserContext.OwnerID);
            return true;
        }

        /// <summary>
        /// Удалить полку
        /// </summary>
        /// <param name="s">Класс полки</param>
        /// <returns>Результат операции</returns>
        [HttpDelete, Route("Shelf")]
        [SwaggerOperation(Summary = "Удалить полку")]
        public bool Shelf_Delete([FromBody] ShelfDTO s)
        {
            // Code 0, otherwise the same as Shelf_Post.
            AppDbContext.WebBkBookShelfModify(0, s.CaseID, s.ShelfID, s.ShelfName, UserContext.OwnerID);
            return true;
        }

        /// <summary>
        /// Добавить ячейку
        /// </summary>
        /// <param name="shelfID">ID полки</param>
        /// <param name="cellID">ID ячейки</param>
        /// <returns>Результат операции</returns>
        [HttpPost, Route("Cells")]
        [SwaggerOperation(Summary = "Добавить ячейку")]
        public bool Cell_Post(int? shelfID, Guid? cellID)
        {
            // The shelf must appear in the owner's full list of cases and shelves, with no section
            // or library filter; for example, shelfID 7 is accepted only if some row has
            // BookShelfID 7, otherwise false is returned before any write.
            if (!AppDbContext.WebBkBookCasesAndShelvesGet(null, null, UserContext.OwnerID).Any(x => x.BookShelfID == shelfID))
                return false;
            // The cell procedure receives no owner ID, so the lookup above is the only place
            // ownership is checked for this write.
            AppDbContext.WebBkBookCellModify(1, shelfID, cellID);
            return true;
        }

        /// <summary>
        /// Удалить ячейку
        /// </summary>
        /// <param name="shelfID">ID полки</param>
        /// <param name="cellID">ID ячейки</param>
        /// <returns>Результат операции</returns>
        [HttpDelete, Route("Cells")]
        [SwaggerOperation(Summary = "Удалить ячейку")]
        public bool Cell_Delete(int? shelfID, Guid? cellID)
        {
            // The cell must be on the given shelf as the owner sees it, so a real cell ID paired
            // with a different shelf ID returns false.
            if (!AppDbContext.WebBkBookCellsOnShelfGet(shelfID, UserContext.OwnerID).Any(x => x.ID == cellID))
                return false;
            // Code 0 with the same shelf and cell pair that was just checked.
            AppDbContext.WebBkBookCellModify(0, shelfID, cellID);
            return true;
        }

        /// <summary>
        /// Получить ячейки на полке
        /// </summary>
        /// <param name="shelfID">ID полки</param>
        /// <returns>Список ячеек на полке</returns>
        [HttpGet, Route("Cells")]
        [SwaggerOperation(Summary = "Получить ячейки на полке")]
        public List<AppDbContext.WebBkBookCellsOnShelfGet_Result> Cells_Get(int? shelfID)
        {
            // The owner ID also scopes this read, which is the same list Cell_Delete checks
            // against.
            return AppDbContext.WebBkBookCellsOnShelfGet(shelfID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить книги в ячейке
        /// </summary>
        /// <param name="cellID">ID ячейки</param>
        /// <param name="libraryID">ID библиотеки</param>
        /// <returns>Список книг в ячейки</returns>
        [HttpGet, Route("Cells/Books")]
        [SwaggerOperation(Summary = "Получить книги в ячейке")]
        public List<AppDbContext.WebBkBooksOnCellGet_Result> BooksOnCell_Get(Guid? cellID, Guid? libraryID)
        {
            // Both the cell and the library are passed to the procedure, which decides how each
            // one filters the books.
            return AppDbContext.WebBkBooksOnCellGet(cellID, libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Установить координаты станции СО
        /// </summary>
        /// <param name="stationID">ID станции СО</param>
        /// <param name="coordinates">Координаты</param>
        /// <returns>Результат операции</returns>
        [HttpPut, Route("StationCoordinates")]
        [SwaggerOperation(Summary = "Установить координаты станции СО")]
        public bool StationCoordinates_Set(Guid? stationID, string coordinates)
        {
            // The station must be among the owner's stations, fetched with a null first filter,
            // before its coordinates are written.
            if (!AppDbContext.WebStationsGet(null, UserContext.OwnerID).Any(x => x.ID == stationID))
                return false;
            // The coordinates string is stored as received, with no parsing or format check here.
            AppDbContext.WebBkStationCoordinatesSet(stationID, coordinates);
            return true;
        }

        /// <summary>
        /// Получить задний фон
        /// </summary>
        /// <param name="libraryID">ID библиотеки</param>
        /// <returns>Задний фон</returns>
        [HttpGet, Route("Background")]
        [SwaggerOperation(Summary = "Получить задний фон")]
        public List<AppDbContext.WebBkBackgroundGet_Result> Background_Get(Guid? libraryID)
        {
            // Returns a list of rows even though the route refers to one background.
            return AppDbContext.WebBkBackgroundGet(libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Изменить задний фон
        /// </summary>
        /// <param name="b">Класс заднего фона</param>
        /// <returns>Результат операции</returns>
        [HttpPut, Route("Background")]
        [SwaggerOperation(Summary = "Изменить задний фон")]
        public bool Background_Modify([FromBody] BackgroundImageDTO b)
        {
            // Each element of the posted image is cast to a byte one by one; for example [10, 255]
            // gives the bytes 10 and 255. This runs before the ownership check, so it is done even
            // for requests that end up rejected.
            byte[] im = b?.BackgroundImage.Select(i => (byte)i).ToArray();
            // A set BackgroundID means an existing background, which must be in the owner's
            // backgrounds across all libraries; a null BackgroundID means the target library given
            // by LibraryID, which must be one of the owner's libraries.
            if (b.BackgroundID != null ? !AppDbContext.WebBkBackgroundGet(null, UserContext.OwnerID).Any(x => x.ID == b.BackgroundID)
                                       : !AppDbContext.WebLibrariesGet(UserContext.OwnerID).Any(x => x.ID == b.LibraryID))
                return false;
            // Both IDs are passed, and whether an existing background is updated or a new one is
            // created is left to the procedure.
            AppDbContext.WebBkBackgroundModify(b.BackgroundID, im, b.LibraryID);
            return true;
        }

        /// <summary>
        /// Изменить прозрачность заднего фона
        /// </summary>
        /// <param name="b">Класс прозрачности заднего фона</param>
        /// <returns>Результат операции</returns>
        [HttpPut, Route("BackgroundOpacity")]
        [SwaggerOperation(Summary = "Изменить прозрачность заднего фона")]
        public bool BackgroundOpacity_Modify([FromBody] BackgroundOpacityDTO b)
        {
            // Same two-way check as Background_Modify: an existing background is checked by
            // BackgroundID, otherwise the library is checked by LibraryID.
            if (b.BackgroundID != null ? !AppDbContext.WebBkBackgroundGet(null, UserContext.OwnerID).Any(x => x.ID == b.BackgroundID)
                                       : !AppDbContext.WebLibrariesGet(UserContext.OwnerID).Any(x => x.ID == b.LibraryID))
                return false;
            // The opacity value is passed on with no range check in this method.
            AppDbContext.WebBkBackgroundOpacityModify(b.BackgroundID, b.Opacity, b.LibraryID);
            return true;
        }

        /// <summary>
        /// Получить список окружения
        /// </summary>
        /// <param name="libraryID">ID библиотеки</param>
        /// <returns>Список окружения</returns>
        [HttpGet, Route("Environment")]
        [SwaggerOperation(Summary = "Получить список окружения")]
        public List<AppDbContext.WebBkEnvironmentGet_Result> Environment_Get(Guid? libraryID)
        {
            // Rows are filtered by library, or by owner only when libraryID is null.
            return AppDbContext.WebBkEnvironmentGet(libraryID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Добавить окружение
        /// </summary>
        /// <param name="e">Класс окружения</param>
        /// <returns>Результат операции</returns>
        [HttpPost, Route("Environment")]
        [SwaggerOperation(Summary = "Добавить окружение")]
        public bool Environment_Post([FromBody] EnvironmentDTO e)
        {
            // Adding is checked against the target library, because the new item has no
            // EnvironmentID in the owner's list yet.
            if (!AppDbContext.WebLibrariesGet(UserContext.OwnerID).Any(x => x.ID == e.LibraryID))
                return false;
            // Code 1; EnvironmentID and ColorID are forwarded as sent, and ColorID is not checked
            // here.
            AppDbContext.WebBkEnvironmentModify(1, e.EnvironmentID, e.ColorID, e.Coordinates, e.LibraryID);
            return true;
        }

        /// <summary>
        /// Изменить окружение
        /// </summary>
        /// <param name="e">Класс окружения</param>
        /// <returns>Результат операции</returns>
        [HttpPut, Route("Environment")]
        [SwaggerOperation(Summary = "Изменить окружение")]
        public bool Environment_Put([FromBody] EnvironmentDTO e)
        {
            // Editing checks EnvironmentID against all of the owner's environment items, but
            // LibraryID is not checked, so the item can point at any library value the procedure
            // accepts.
            if (!AppDbContext.WebBkEnvironmentGet(null, UserContext.OwnerID).Any(x => x.ID == e.EnvironmentID))
                return false;
            // Code 2 with the full DTO.
            AppDbContext.WebBkEnvironmentModify(2, e.EnvironmentID, e.ColorID, e.Coordinates, e.LibraryID);
            return true;
        }

        /// <summary>
        /// Удалить окружение
        /// </summary>
        /// <param name="e">Класс окружения</param>
        /// <returns>Результат операции</returns>
        [HttpDelete, Route("Environment")]
        [SwaggerOperation(Summary = "Удалить окружение")]
        public bool Environment_Delete([FromBody] EnvironmentDTO e)
        {
            // Same existence check as Environment_Put, so deleting an ID the owner does not have
            // returns false with no write.
            if (!AppDbContext.WebBkEnvironmentGet(null, UserContext.OwnerID).Any(x => x.ID == e.EnvironmentID))
                return false;
            // Code 0; the other DTO fields go along but have no effect on which item is looked up
            // above.
            AppDbContext.WebBkEnvironmentModify(0, e.EnvironmentID, e.ColorID, e.Coordinates, e.LibraryID);
            return true;
        }
    }
}
