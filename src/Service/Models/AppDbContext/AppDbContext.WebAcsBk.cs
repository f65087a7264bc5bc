/*
 * Wraps PostgreSQL functions in the public schema as methods on the partial EF Core context. The
 * functions cover access-control readers, zones and the event journal, plus library layout
 * objects: backgrounds, bookcase sections, bookcases, shelves and cells. Each method builds its
 * own NpgsqlParameter objects, passing every argument through SqlNullIfEmpty, and names them in a
 * raw "SELECT * FROM function(...)" string. Query wrappers run that string through
 * Set<T>().FromSqlRaw, so EF Core turns the rows into a result class. Modifying wrappers use
 * Database.ExecuteSqlRaw or ExecuteSqlRawAsync, which return the provider's affected-row count and
 * discard any rows the function yields. Most calls come as synchronous and asynchronous pairs with
 * identical SQL; the reader and zone modifiers are synchronous only and hand an InputOutput newid
 * parameter to SqlRefResult after execution.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Service.Models.AppDbContext
{
    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Асинхронный вызов процедуры  web_acs_events_get (Журнал событий)
        /// </summary>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <param name="pDatestart">Дата начала периода</param>
        /// <param name="pDateend">Дата окончания периода</param>
        /// <param name="pSortid">Идентификатор типов сортировки</param>
        /// <param name="pSortdirection">Флаг направления сортировки</param>
        /// <param name="pRowsonpage">Количество строк на странице</param>
        /// <param name="pRowsoffset">Смещение строк</param>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public Task<List<WebAcsEventsGet_Result>> WebAcsEventsGetAsync(Guid? pLibraryid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            // Every argument goes through SqlNullIfEmpty with a null second argument before it
            // becomes a parameter value. No NpgsqlDbType is set, so for a non-null value Npgsql
            // infers the PostgreSQL type from the CLR type, here Guid, DateTime or int. The
            // parameter objects are created inside the call, so no instance is shared between
            // executions.
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            // The period bounds are forwarded as plain DateTime? values. How they compare with
            // stored event times, and what a null bound means, is decided inside
            // web_acs_events_get, not in this method.
            NpgsqlParameter pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            NpgsqlParameter pDateendParam = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            // No sorting or paging happens in C#. The sort id, sort direction, rows-per-page and
            // offset integers are forwarded untouched, and the returned list holds exactly the
            // rows the function produces.
            NpgsqlParameter pSortidParam = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
            NpgsqlParameter pSortdirectionParam = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
            NpgsqlParameter pRowsonpageParam = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            NpgsqlParameter pRowsoffsetParam = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));
            // The placeholders bind by name, but PostgreSQL passes them to the function by
            // position. Their order in this string must therefore follow the function's signature,
            // and each placeholder name must match one of the parameter objects built above.
            string textSQL = @"SELECT * FROM public.web_acs_events_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
            // Set<T>() works only if WebAcsEventsGet_Result is part of the model. FromSqlRaw maps
            // result columns to its properties by column name, so renaming a function output
            // column breaks materialization. The task is returned without await: errors while
            // building parameters throw at the call, while query errors surface when the task is
            // awaited.
            return this.Set<WebAcsEventsGet_Result>()
                       .FromSqlRaw(textSQL, pLibraryidParam, pOwneridParam, pDatestartParam, pDateendParam, pSortidParam, pSortdirectionParam, pRowsonpageParam, pRowsoffsetParam)
                       .ToListAsync();
        }

        /// <summary>
        /// Вызов процедуры web_acs_get (Считыватели)
        /// </summary>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <returns>Результирующий набор данных, который описывает таблицу </returns>
        public List<WebAcsGet_Result> WebAcsGet(Guid? pLibraryid, Guid? pOwnerid)
        {
            // Uses the same two filters as WebAcsGetAsync. Keep the SQL and parameters of the two
            // methods in step, because callers can use either one for the same data.
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            // Both filters are always sent, even when null. What a null library or owner id
            // selects is up to web_acs_get.
            string textSQL = @"SELECT * FROM public.web_acs_get(@p_libraryid, @p_ownerid)";
            // ToList runs the function at once on the calling thread and buffers every row. No
            // LINQ operator follows FromSqlRaw, so EF Core sends the SQL text as written instead
            // of wrapping it in a subquery.
            return this.Set<WebAcsGet_Result>().FromSqlRaw(textSQL, pLibraryidParam, pOwneridParam)

                        .ToList()
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры  web_acs_get (Считыватели)
        /// </summary>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public Task<List<WebAcsGet_Result>> WebAcsGetAsync(Guid? pLibraryid, Guid? pOwnerid)
        {
            // Mirrors WebAcsGet; only the execution mode differs.
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            string textSQL = @"SELECT * FROM public.web_acs_get(@p_libraryid, @p_ownerid)";
            // Returns the ToListAsync task directly. As with any DbContext, callers must await it
            // before starting another operation on the same context instance.
            return this.Set<WebAcsGet_Result>()
                       .FromSqlRaw(textSQL, pLibraryidParam, pOwneridParam)
                       .ToListAsync();
        }

        /// <summary>
        /// Вызов процедуры web_acs_reader_modify (Считыватель добавление/изменение)
        /// </summary>
        /// <param name="pReaderid">Идентификатор считывателя</param>
        /// <param name="pReadername">Имя считывателя</param>
        /// <param name="pReaderaddress">Адрес считывателя</param>
        /// <param name="pReaderport">Порт</param>
        /// <param name="pReadertypeid">Тип считывателя</param>
        /// <param name="pEntranceid">Тип входа</param>
        /// <param name="newid">Вновь созданный Идентификатор считывателя</param>
        public int WebAcsReaderModify(int? pReaderid, string pReadername, string pReaderaddress, int? pReaderport, int? pReadertypeid, int? pEntranceid, ref int? newid)
        {
            // The reader id, port, type and entrance are nullable ints forwarded as they are. This
            // method does not decide between adding and changing a reader; whatever the function
            // does with a null or existing reader id happens on the server.
            NpgsqlParameter pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
            // The name and address strings pass through SqlNullIfEmpty like the numeric values;
            // its result, not the raw string, is what the function receives.
            NpgsqlParameter pReadernameParam = new NpgsqlParameter("@p_readername", SqlNullIfEmpty(pReadername, null));
            NpgsqlParameter pReaderaddressParam = new NpgsqlParameter("@p_readeraddress", SqlNullIfEmpty(pReaderaddress, null));
            NpgsqlParameter pReaderportParam = new NpgsqlParameter("@p_readerport", SqlNullIfEmpty(pReaderport, null));
            NpgsqlParameter pReadertypeidParam = new NpgsqlParameter("@p_readertypeid", SqlNullIfEmpty(pReadertypeid, null));
            NpgsqlParameter pEntranceidParam = new NpgsqlParameter("@p_entranceid", SqlNullIfEmpty(pEntranceid, null));
            // newid is the only two-way parameter. Its current value is sent in, and because
            // Direction is InputOutput, execution can write a value back into newidParam.Value for
            // the caller to see.
            NpgsqlParameter newidParam = new NpgsqlParameter { ParameterName = "@newid", Direction = System.Data.ParameterDirection.InputOutput, Value = SqlNullIfEmpty(newid, null) };
            // Size is set on the parameter object before execution; it does not appear in the SQL
            // text.
            newidParam.Size = int.MaxValue;
            // newid is the seventh function argument, so the function signature must accept it in
            // that position.
            string textSQL = @"SELECT * FROM public.web_acs_reader_modify(@p_readerid, @p_readername, @p_readeraddress, @p_readerport, @p_readertypeid, @p_entranceid, @newid)";
            // ExecuteSqlRaw runs the SELECT and discards its result rows. The int it returns is
            // the provider's affected-row count, not the reader identifier, which callers must
            // read from newid.
            var returnResult = Database.ExecuteSqlRaw(textSQL, pReaderidParam, pReadernameParam, pReaderaddressParam, pReaderportParam, pReadertypeidParam, pEntranceidParam, newidParam);
            // SqlRefResult must run after ExecuteSqlRaw, because before execution newidParam still
            // holds only the value sent in. It receives both the parameter and the ref argument,
            // so any update it makes reaches the caller through the ref.
            SqlRefResult<int?>(newidParam, ref newid);
            // The caller gets two results: the provider's count from this return value and the
            // identifier through the ref argument.
            return returnResult;
        }

        /// <summary>
        /// Вызов процедуры web_acs_readers_types_get (Типы считывателей)
        /// </summary>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public List<WebAcsReadersTypesGet_Result> WebAcsReadersTypesGet()
        {

            // The function takes no arguments, so the SQL has no placeholders and FromSqlRaw
            // receives only the text. The list holds every row the function returns, with no
            // filtering in C#.
            string textSQL = @"SELECT * FROM public.web_acs_readers_types_get()";
            // Reading this list is a full round trip on each call. Nothing is cached here, so
            // callers that need the types repeatedly have to keep the list themselves.
            return this.Set<WebAcsReadersTypesGet_Result>().FromSqlRaw(textSQL)

                        .ToList()
;
        }

        /// <summary>
        /// Вызов процедуры web_acs_readers_types_get (Типы считывателей)
        /// </summary>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public Task<List<WebAcsReadersTypesGet_Result>> WebAcsReadersTypesGetAsync()
        {
            // Same statement as WebAcsReadersTypesGet, executed through ToListAsync; keep both
            // texts identical.
            string textSQL = @"SELECT * FROM public.web_acs_readers_types_get()";
            return this.Set<WebAcsReadersTypesGet_Result>()
                        .FromSqlRaw(textSQL)
                        .ToListAsync();
        }

        /// <summary>
        /// Вызов процедуры web_acs_zone_modify (Зона контроля добавление/изменение)
        /// </summary>
        /// <param name="pZoneid">Идентификатор зоны</param>
        /// <param name="pZonename">Имя зоны</param>
        /// <param name="pEntranceid">Тип входа</param>
        /// <param name="pDirectiontypeid">Тип направления</param>
        /// <param name="newid">Вновь созданный Идентификатор зоны</param>
        public int WebAcsZoneModify(int? pZoneid, string pZonename, int? pEntranceid, int? pDirectiontypeid, ref int? newid)
        {
            // Follows the same pattern as WebAcsReaderModify: the zone id, name, entrance and
            // direction type are forwarded as given, and the function decides whether a zone is
            // added or changed.
            NpgsqlParameter pZoneidParam = new NpgsqlParameter("@p_zoneid", SqlNullIfEmpty(pZoneid, null));
            NpgsqlParameter pZonenameParam = new NpgsqlParameter("@p_zonename", SqlNullIfEmpty(pZonename, null));
            NpgsqlParameter pEntranceidParam = new NpgsqlParameter("@p_entranceid", SqlNullIfEmpty(pEntranceid, null));
            NpgsqlParameter pDirectiontypeidParam = new NpgsqlParameter("@p_directiontypeid", SqlNullIfEmpty(pDirectiontypeid, null));
            // As in the reader modifier, newid goes in and out through an InputOutput parameter so
            // that a value written during execution can be copied back.
            NpgsqlParameter newidParam = new NpgsqlParameter { ParameterName = "@newid", Direction = System.Data.ParameterDirection.InputOutput, Value = SqlNullIfEmpty(newid, null) };
            newidParam.Size = int.MaxValue;
            // The order of the four inputs plus @newid must match the web_acs_zone_modify
            // signature, since PostgreSQL binds them by position.
            string textSQL = @"SELECT * FROM public.web_acs_zone_modify(@p_zoneid, @p_zonename, @p_entranceid, @p_directiontypeid, @newid)";
            // The function's result set is discarded; returnResult is only the count reported by
            // the provider.
            var returnResult = Database.ExecuteSqlRaw(textSQL, pZoneidParam, pZonenameParam, pEntranceidParam, pDirectiontypeidParam, newidParam);
            // Must follow execution for the same reason as in WebAcsReaderModify: newidParam holds
            // the server's value only after the command has run.
            SqlRefResult<int?>(newidParam, ref newid);
            return returnResult;
        }

        /// <summary>
        /// Вызов процедуры web_bk_background_get (Фоновое изображение)
        /// </summary>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор владельца</param>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public List<WebBkBackgroundGet_Result> WebBkBackgroundGet(Guid? pLibraryid, Guid? pOwnerid)
        {
            // Both filters are forwarded even when null. Which background rows match is decided by
            // web_bk_background_get.
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            string textSQL = @"SELECT * FROM public.web_bk_background_get(@p_libraryid, @p_ownerid)";
            // Runs synchronously and buffers all rows into WebBkBackgroundGet_Result objects,
            // mapped by column name.
            return this.Set<WebBkBackgroundGet_Result>().FromSqlRaw(textSQL, pLibraryidParam, pOwneridParam)

                        .ToList()
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры  web_bk_background_get (Фоновое изображение)
        /// </summary>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор владельца</param>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public Task<List<WebBkBackgroundGet_Result>> WebBkBackgroundGetAsync(Guid? pLibraryid, Guid? pOwnerid)
        {
            // Async twin of WebBkBackgroundGet with identical SQL; change the two together.
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            string textSQL = @"SELECT * FROM public.web_bk_background_get(@p_libraryid, @p_ownerid)";
            // The returned task must complete before another operation is started on this context.
            return this.Set<WebBkBackgroundGet_Result>()
                       .FromSqlRaw(textSQL, pLibraryidParam, pOwneridParam)
                        .ToListAsync();
        }

        /// <summary>
        /// Вызов процедуры web_bk_background_modify (Фоновое изображение добавление/изменение)
        /// </summary>
        /// <param name="pBackgroundid">Идентификатор фонового изображения</param>
        /// <param name="pBackground">Изображение</param>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        public int WebBkBackgroundModify(int? pBackgroundid, byte[] pBackground, Guid? pLibraryid)
        {
            // Unlike the reader and zone modifiers there is no newid. If the function creates a
            // background, this method does not hand its identifier back, and callers have to read
            // it again, for example through WebBkBackgroundGet.
            NpgsqlParameter pBackgroundidParam = new NpgsqlParameter("@p_backgroundid", SqlNullIfEmpty(pBackgroundid, null));
            // Npgsql binds a byte[] value as bytea, so the whole image is sent as one parameter
            // value. SqlNullIfEmpty decides what an empty or null array becomes.
            NpgsqlParameter pBackgroundParam = new NpgsqlParameter("@p_background", SqlNullIfEmpty(pBackground, null));
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            string textSQL = @"SELECT * FROM public.web_bk_background_modify(@p_backgroundid, @p_background, @p_libraryid)";
            // The int is the provider's affected-row count for the SELECT, not an identifier or a
            // status produced by the function.
            return Database.ExecuteSqlRaw(textSQL, pBackgroundidParam, pBackgroundParam, pLibraryidParam)
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры  web_bk_background_modify (Фоновое изображение добавление/изменение)
        /// </summary>
        /// <param name="pBackgroundid">Идентификатор фонового изображения</param>
        /// <param name="pBackground">Изображение</param>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        public Task<int> WebBkBackgroundModifyAsync(int? pBackgroundid, byte[] pBackground, Guid? pLibraryid)
        {
            // Same parameters and SQL as WebBkBackgroundModify; the only difference is that the
            // command runs through ExecuteSqlRawAsync.
            NpgsqlParameter pBackgroundidParam = new NpgsqlParameter("@p_backgroundid", SqlNullIfEmpty(pBackgroundid, null));
            NpgsqlParameter pBackgroundParam = new NpgsqlParameter("@p_background", SqlNullIfEmpty(pBackground, null));
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            string textSQL = @"SELECT * FROM public.web_bk_background_modify(@p_backgroundid, @p_background, @p_libraryid)";
            // The task completes with the provider's row count. Failures inside the function
            // surface when the task is awaited, not at this call.
            return Database.ExecuteSqlRawAsync(textSQL, pBackgroundidParam, pBackgroundParam, pLibraryidParam)
;
        }

        /// <summary>
        /// Вызов процедуры web_bk_background_opacity_modify (Прозрачность фонового изображения)
        /// </summary>
        /// <param name="pBackgroundid">Идентификатор фонового изображения</param>
        /// <param name="pOpacity">Прозрачность</param>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        public int WebBkBackgroundOpacityModify(int? pBackgroundid, double? pOpacity, Guid? pLibraryid)
        {
            // Changes only the opacity of a background; the image itself is not sent. The
            // background id and library id together identify the target as far as the function
            // decides.
            NpgsqlParameter pBackgroundidParam = new NpgsqlParameter("@p_backgroundid", SqlNullIfEmpty(pBackgroundid, null));
            // No range check happens in C#. Whatever double the caller passes, NaN included, is
            // sent as double precision unless SqlNullIfEmpty alters it.
            NpgsqlParameter pOpacityParam = new NpgsqlParameter("@p_opacity", SqlNullIfEmpty(pOpacity, null));
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            string textSQL = @"SELECT * FROM public.web_bk_background_opacity_modify(@p_backgroundid, @p_opacity, @p_libraryid)";
            // As with the other modifiers, the function's result rows are discarded and only the
            // provider's count comes back.
            return Database.ExecuteSqlRaw(textSQL, pBackgroundidParam, pOpacityParam, pLibraryidParam)
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры  web_bk_background_opacity_modify (Прозрачность фонового изображения)
        /// </summary>
        /// <param name="pBackgroundid">Идентификатор фонового изображения</param>
        /// <param name="pOpacity">Прозрачность</param>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        public Task<int> WebBkBackgroundOpacityModifyAsync(int? pBackgroundid, double? pOpacity, Guid? pLibraryid)
        {
            // Async twin of WebBkBackgroundOpacityModify with identical parameters and SQL.
            NpgsqlParameter pBackgroundidParam = new NpgsqlParameter("@p_backgroundid", SqlNullIfEmpty(pBackgroundid, null));
            NpgsqlParameter pOpacityParam = new NpgsqlParameter("@p_opacity", SqlNullIfEmpty(pOpacity, null));
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            string textSQL = @"SELECT * FROM public.web_bk_background_opacity_modify(@p_backgroundid, @p_opacity, @p_libraryid)";
            // The caller must await this before using the context again.
            return Database.ExecuteSqlRawAsync(textSQL, pBackgroundidParam, pOpacityParam, pLibraryidParam)
;
        }

        /// <summary>
        /// Вызов процедуры web_bk_book_case_modify (Стеллаж изменить/добавить)
        /// </summary>
        /// <param name="pOpid">Идентификатор объекта планировки библиотеки</param>
        /// <param name="pBookcaseid">Идентификатор стеллажа</param>
        /// <param name="pName">Имя</param>
        /// <param name="pCoordinates">Координаты</param>
        /// <param name="pSectionid">Идентификатор секции стеллажей</param>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор владельца</param>
        public int WebBkBookCaseModify(int? pOpid, int? pBookcaseid, string pName, string pCoordinates, int? pSectionid, Guid? pLibraryid, Guid? pOwnerid)
        {
            // pOpid comes first here. The SQL below lists seven arguments in this method's own
            // order, which must match the web_bk_book_case_modify signature exactly.
            NpgsqlParameter pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            NpgsqlParameter pBookcaseidParam = new NpgsqlParameter("@p_bookcaseid", SqlNullIfEmpty(pBookcaseid, null));
            NpgsqlParameter pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            // Coordinates travel as a single string. This code does not parse or validate them, so
            // their format is a contract between callers and the database function.
            NpgsqlParameter pCoordinatesParam = new NpgsqlParameter("@p_coordinates", SqlNullIfEmpty(pCoordinates, null));
            // The section id ties the bookcase to a bookcase section, such as one created through
            // WebBkBookCaseSectionModify; this method does not check that the section exists.
            NpgsqlParameter pSectionidParam = new NpgsqlParameter("@p_sectionid", SqlNullIfEmpty(pSectionid, null));
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            string textSQL = @"SELECT * FROM public.web_bk_book_case_modify(@p_opid, @p_bookcaseid, @p_name, @p_coordinates, @p_sectionid, @p_libraryid, @p_ownerid)";
            // No identifier is returned for a new bookcase; the int is only the provider's count.
            return Database.ExecuteSqlRaw(textSQL, pOpidParam, pBookcaseidParam, pNameParam, pCoordinatesParam, pSectionidParam, pLibraryidParam, pOwneridParam)
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры  web_bk_book_case_modify (Стеллаж изменить/добавить)
        /// </summary>
        /// <param name="pOpid">Идентификатор объекта планировки библиотеки</param>
        /// <param name="pBookcaseid">Идентификатор стеллажа</param>
        /// <param name="pName">Имя</param>
        /// <param name="pCoordinates">Координаты</param>
        /// <param name="pSectionid">Идентификатор секции стеллажей</param>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор владельца</param>
        public Task<int> WebBkBookCaseModifyAsync(int? pOpid, int? pBookcaseid, string pName, string pCoordinates, int? pSectionid, Guid? pLibraryid, Guid? pOwnerid)
        {
            // Same seven parameters, in the same order, as WebBkBookCaseModify; keep the two
            // signatures and SQL texts aligned.
            NpgsqlParameter pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            NpgsqlParameter pBookcaseidParam = new NpgsqlParameter("@p_bookcaseid", SqlNullIfEmpty(pBookcaseid, null));
            NpgsqlParameter pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            NpgsqlParameter pCoordinatesParam = new NpgsqlParameter("@p_coordinates", SqlNullIfEmpty(pCoordinates, null));
            NpgsqlParameter pSectionidParam = new NpgsqlParameter("@p_sectionid", SqlNullIfEmpty(pSectionid, null));
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            string textSQL = @"SELECT * FROM public.web_bk_book_case_modify(@p_opid, @p_bookcaseid, @p_name, @p_coordinates, @p_sectionid, @p_libraryid, @p_ownerid)";
            // Returns the ExecuteSqlRawAsync task directly, so exceptions from the function
            // surface when it is awaited.
            return Database.ExecuteSqlRawAsync(textSQL, pOpidParam, pBookcaseidParam, pNameParam, pCoordinatesParam, pSectionidParam, pLibraryidParam, pOwneridParam)
;
        }

        /// <summary>
        /// Вызов процедуры web_bk_book_case_section_modify (Секция стеллажей добавить/изменить)
        /// </summary>
        /// <param name="pBooksectionid">Идентификатор секции стеллажей</param>
        /// <param name="pBooksectionname">Имя секции стеллажей</param>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <param name="pOpid">Идентификатор объекта планировки библиотеки</param>
        public int WebBkBookCaseSectionModify(int? pBooksectionid, string pBooksectionname, Guid? pLibraryid, Guid? pOwnerid, int? pOpid)
        {
            // Mind the argument order: pOpid is last here but first in the bookcase and cell
            // modifiers. The SQL follows this method's own order, so code copied between these
            // wrappers needs its placeholder list checked.
            NpgsqlParameter pBooksectionidParam = new NpgsqlParameter("@p_booksectionid", SqlNullIfEmpty(pBooksectionid, null));
            // The section name goes through SqlNullIfEmpty like the other values; what the
            // function does with the resulting value is not controlled here.
            NpgsqlParameter pBooksectionnameParam = new NpgsqlParameter("@p_booksectionname", SqlNullIfEmpty(pBooksectionname, null));
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            NpgsqlParameter pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            // The five placeholders must stay in the order of the web_bk_book_case_section_modify
            // signature.
            string textSQL = @"SELECT * FROM public.web_bk_book_case_section_modify(@p_booksectionid, @p_booksectionname, @p_libraryid, @p_ownerid, @p_opid)";
            // The section id of a newly added section is not returned. Callers that need it can
            // list sections through WebBkBookCaseSectionsGet.
            return Database.ExecuteSqlRaw(textSQL, pBooksectionidParam, pBooksectionnameParam, pLibraryidParam, pOwneridParam, pOpidParam)
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры  web_bk_book_case_section_modify (Секция стеллажей добавить/изменить)
        /// </summary>
        /// <param name="pBooksectionid">Идентификатор секции стеллажей</param>
        /// <param name="pBooksectionname">Имя секции стеллажей</param>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <param name="pOpid">Идентификатор объекта планировки библиотеки</param>
        public Task<int> WebBkBookCaseSectionModifyAsync(int? pBooksectionid, string pBooksectionname, Guid? pLibraryid, Guid? pOwnerid, int? pOpid)
        {
            // Async twin of WebBkBookCaseSectionModify, with pOpid last in the same way.
            NpgsqlParameter pBooksectionidParam = new NpgsqlParameter("@p_booksectionid", SqlNullIfEmpty(pBooksectionid, null));
            NpgsqlParameter pBooksectionnameParam = new NpgsqlParameter("@p_booksectionname", SqlNullIfEmpty(pBooksectionname, null));
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            NpgsqlParameter pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            string textSQL = @"SELECT * FROM public.web_bk_book_case_section_modify(@p_booksectionid, @p_booksectionname, @p_libraryid, @p_ownerid, @p_opid)";
            // The task's result is the provider's row count, not a section id.
            return Database.ExecuteSqlRawAsync(textSQL, pBooksectionidParam, pBooksectionnameParam, pLibraryidParam, pOwneridParam, pOpidParam)
;
        }

        /// <summary>
        /// Вызов процедуры web_bk_book_case_sections_get (Секции стеллажей)
        /// </summary>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public List<WebBkBookCaseSectionsGet_Result> WebBkBookCaseSectionsGet(Guid? pLibraryid, Guid? pOwnerid)
        {
            // Lists sections by library and owner; the same two filters appear in the background
            // and reader queries.
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            string textSQL = @"SELECT * FROM public.web_bk_book_case_sections_get(@p_libraryid, @p_ownerid)";
            // Each row is mapped to WebBkBookCaseSectionsGet_Result by column name, so the
            // function's output columns and that class must change together.
            return this.Set<WebBkBookCaseSectionsGet_Result>().FromSqlRaw(textSQL, pLibraryidParam, pOwneridParam)

                        .ToList()
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры  web_bk_book_case_sections_get (Секции стеллажей)
        /// </summary>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public Task<List<WebBkBookCaseSectionsGet_Result>> WebBkBookCaseSectionsGetAsync(Guid? pLibraryid, Guid? pOwnerid)
        {
            // Mirrors WebBkBookCaseSectionsGet with the same filters.
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            string textSQL = @"SELECT * FROM public.web_bk_book_case_sections_get(@p_libraryid, @p_ownerid)";
            // Returned unawaited; the context stays busy until the task completes.
            return this.Set<WebBkBookCaseSectionsGet_Result>()
                       .FromSqlRaw(textSQL, pLibraryidParam, pOwneridParam)
                        .ToListAsync();
        }

        /// <summary>
        /// Вызов процедуры web_bk_book_cases_and_shelves_get (Стеллажи и полки)
        /// </summary>
        /// <param name="pSectionid">Идентификатор секции стеллажей</param>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public List<WebBkBookCasesAndShelvesGet_Result> WebBkBookCasesAndShelvesGet(int? pSectionid, Guid? pLibraryid, Guid? pOwnerid)
        {
            // The section id narrows the result to one bookcase section. What a null id returns is
            // up to web_bk_book_cases_and_shelves_get.
            NpgsqlParameter pSectionidParam = new NpgsqlParameter("@p_sectionid", SqlNullIfEmpty(pSectionid, null));
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            // The section argument comes first here, before library and owner, matching this
            // function's signature rather than the modifiers' order.
            string textSQL = @"SELECT * FROM public.web_bk_book_cases_and_shelves_get(@p_sectionid, @p_libraryid, @p_ownerid)";
            // The result combines bookcases and shelves in one row type, so the
            // WebBkBookCasesAndShelvesGet_Result properties must cover every column the function
            // emits.
            return this.Set<WebBkBookCasesAndShelvesGet_Result>().FromSqlRaw(textSQL, pSectionidParam, pLibraryidParam, pOwneridParam)

                        .ToList()
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры  web_bk_book_cases_and_shelves_get (Стеллажи и полки)
        /// </summary>
        /// <param name="pSectionid">Идентификатор секции стеллажей</param>
        /// <param name="pLibraryid">Идентификатор библиотеки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public Task<List<WebBkBookCasesAndShelvesGet_Result>> WebBkBookCasesAndShelvesGetAsync(int? pSectionid, Guid? pLibraryid, Guid? pOwnerid)
        {
            // Async twin of WebBkBookCasesAndShelvesGet; keep the argument order identical.
            NpgsqlParameter pSectionidParam = new NpgsqlParameter("@p_sectionid", SqlNullIfEmpty(pSectionid, null));
            NpgsqlParameter pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            string textSQL = @"SELECT * FROM public.web_bk_book_cases_and_shelves_get(@p_sectionid, @p_libraryid, @p_ownerid)";
            // Runs through ToListAsync and hands the task straight back to the caller.
            return this.Set<WebBkBookCasesAndShelvesGet_Result>()
                       .FromSqlRaw(textSQL, pSectionidParam, pLibraryidParam, pOwneridParam)
                        .ToListAsync();
        }

        /// <summary>
        /// Вызов процедуры web_bk_book_cell_modify (Книжная ячейка добавить/изменить)
        /// </summary>
        /// <param name="pOpid">Идентификатор объекта планировки библиотеки</param>
        /// <param name="pBookshelfid">Идентификатор полки</param>
        /// <param name="pBookcellid">Идентификатор ячейки</param>
        public int WebBkBookCellModify(int? pOpid, int? pBookshelfid, Guid? pBookcellid)
        {
            // The cell identifier is a Guid, bound as uuid, unlike the integer layout-object and
            // shelf ids passed beside it.
            NpgsqlParameter pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            NpgsqlParameter pBookshelfidParam = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid, null));
            NpgsqlParameter pBookcellidParam = new NpgsqlParameter("@p_bookcellid", SqlNullIfEmpty(pBookcellid, null));
            // The argument order here is layout object, shelf, then cell, which must match
            // web_bk_book_cell_modify.
            string textSQL = @"SELECT * FROM public.web_bk_book_cell_modify(@p_opid, @p_bookshelfid, @p_bookcellid)";
            // Nothing identifies a created cell in the return value. The int is only the
            // provider's count, so a caller that needs the cell must supply its Guid.
            return Database.ExecuteSqlRaw(textSQL, pOpidParam, pBookshelfidParam, pBookcellidParam)
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры  web_bk_book_cell_modify (Книжная ячейка добавить/изменить)
        /// </summary>
        /// <param name="pOpid">Идентификатор объекта планировки библиотеки</param>
        /// <param name="pBookshelfid">Идентификатор полки</param>
        /// <param name="pBookcellid">Идентификатор ячейки</param>
        public Task<int> WebBkBookCellModifyAsync(int? pOpid, int? pBookshelfid, Guid? pBookcellid)
        {
            // Same three parameters and SQL as WebBkBookCellModify.
            NpgsqlParameter pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            NpgsqlParameter pBookshelfidParam = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid, null));
            NpgsqlParameter pBookcellidParam = new NpgsqlParameter("@p_bookcellid", SqlNullIfEmpty(pBookcellid, null));
            string textSQL = @"SELECT * FROM public.web_bk_book_cell_modify(@p_opid, @p_bookshelfid, @p_bookcellid)";
            // The task's result is the provider's row count for the SELECT.
            return Database.ExecuteSqlRawAsync(textSQL, pOpidParam, pBookshelfidParam, pBookcellidParam)
;
        }

        /// <summary>
        /// Вызов процедуры web_bk_book_cells_on_shelf_get (Ячейки полки)
        /// </summary>
        /// <param name="pBookshelfid">Идентификатор полки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public List<WebBkBookCellsOnShelfGet_Result> WebBkBookCellsOnShelfGet(int? pBookshelfid, Guid? pOwnerid)
        {
            // Takes a shelf id and owner only, with no library id, unlike most other queries in
            // this context.
            NpgsqlParameter pBookshelfidParam = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            string textSQL = @"SELECT * FROM public.web_bk_book_cells_on_shelf_get(@p_bookshelfid, @p_ownerid)";
            // Buffers all cells of the shelf into WebBkBookCellsOnShelfGet_Result objects, mapped
            // by column name.
            return this.Set<WebBkBookCellsOnShelfGet_Result>().FromSqlRaw(textSQL, pBookshelfidParam, pOwneridParam)

                        .ToList()
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры  web_bk_book_cells_on_shelf_get (Ячейки полки)
        /// </summary>
        /// <param name="pBookshelfid">Идентификатор полки</param>
        /// <param name="pOwnerid">Идентификатор пользователя</param>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public Task<List<WebBkBookCellsOnShelfGet_Result>> WebBkBookCellsOnShelfGetAsync(int? pBookshelfid, Guid? pOwnerid)
        {
            // Async twin of WebBkBookCellsOnShelfGet with identical arguments.
            NpgsqlParameter pBookshelfidParam = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid, null));
            NpgsqlParameter pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            string textSQL = @"SELECT * FROM public.web_bk_book_cells_on_shelf_get(@p_bookshelfid, @p_ownerid)";
            // Must be awaited before the context is reused.
            return this.Set<WebBkBookCellsOnShelfGet_Result>()
                       .FromSqlRaw(textSQL, pBookshelfidParam, pOwneridParam)
                        .ToListAsync();
        }

        /// <summary>
        /// Вызов процедуры web_bk_book_inventory_states_get (Состояния инвентаризации книг)
        /// </summary>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public List<WebBkBookInventoryStatesGet_Result> WebBkBookInventoryStatesGet()
        {

            // No parameters, so FromSqlRaw receives only the SQL text. The list is every inventory
            // state the function returns.
            string textSQL = @"SELECT * FROM public.web_bk_book_inventory_states_get()";
            // ToList runs the query immediately on the calling thread.
            return this.Set<WebBkBookInventoryStatesGet_Result>().FromSqlRaw(textSQL)

                        .ToList()
;
        }

        /// <summary>
        /// Асинхронный вызов процедуры web_bk_book_inventory_states_get (Состояния инвентаризации книг)
        /// </summary>
        /// <returns>Результирующий набор данных, который описывает таблицу</returns>
        public Task<List<WebBkBookInventoryStatesGet_Result>> WebBkBookInventoryStatesGetAsync()
        {
            // Same text as the synchronous version; keep them identical when the function changes.
            string textSQL = @"SELECT * FROM public.web_bk_book_inventory_states_get()";
            // The ToListAsync task is returned without await, so any database error appears when
            // the caller awaits it.
            return this.Set<WebBkBookInventoryStatesGet_Result>()
                        .FromSqlRaw(textSQL)
                        .ToListAsync();
        }
    }
}
