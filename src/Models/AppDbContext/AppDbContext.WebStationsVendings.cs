#pragma warning disable CS8618

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Microsoft.Extensions.Logging;

namespace Service.Models.AppDbContext
{
    public partial class AppDbContext : DbContext
    {
        /// <param name="pBannerid"> Id баннеров по библиотеке, если null - выбираем все </param>
        /// <param name="pOwnerid"> Id владельца </param>
        public Task<List<WebStationsByBannerIdGet_Result>> WebStationsByBannerIdGetAsync(int? pBannerid, Guid? pOwnerid)
        {
            // Each parameter name must match a placeholder in the SQL text. Npgsql binds by name,
            // and a placeholder with no parameter fails when the command runs.
            var p_bannerid = new Npgsql.NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sql = "SELECT * FROM public.web_stations_by_banner_id_get(@p_bannerid, @p_ownerid)";
            // Set<T>() works here only because OnModelCreating registers every _Result type as
            // keyless. The task from ToListAsync is returned without being awaited. Anything
            // thrown while building the parameters therefore surfaces at call time, not on await.
            // A DbContext allows one operation at a time, so the caller must await this before
            // issuing another query on the same context.
            return this.Set<WebStationsByBannerIdGet_Result>().FromSqlRaw(sql, p_bannerid, p_ownerid).ToListAsync();
        }

        /// <summary>
        /// Данные 
        /// </summary>
        /// <param name="pLibraryid"> Id библиотеки </param>
        /// <param name="pOwnerid"> Id владельца </param>
        public List<WebStationsGet_Result> WebStationsGet(Guid? pLibraryid, Guid? pOwnerid)
        {
            var p_libraryid = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            // This text is identical to the one in WebStationsGetAsync; change both together. The
            // sync and async twins throughout this file are kept in step only by hand.
            var sql = "SELECT * FROM public.web_stations_get(@p_libraryid, @p_ownerid)";
            // Blocks the calling thread until every row has been read and materialized.
            return this.Set<WebStationsGet_Result>().FromSqlRaw(sql, p_libraryid, p_ownerid).ToList();
        }

        /// <summary>
        /// Данные 
        /// </summary>
        /// <param name="pLibraryid"> Id библиотеки </param>
        /// <param name="pOwnerid"> Id владельца </param>
        public Task<List<WebStationsGet_Result>> WebStationsGetAsync(Guid? pLibraryid, Guid? pOwnerid)
        {
            var p_libraryid = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var sql = "SELECT * FROM public.web_stations_get(@p_libraryid, @p_ownerid)";
            return this.Set<WebStationsGet_Result>().FromSqlRaw(sql, p_libraryid, p_ownerid).ToListAsync();
        }

        /// <summary>
        /// История терминалов 
        /// </summary>
        /// <param name="pLibraryid"> Id библиотеки </param>
        /// <param name="pOwnerid"> Id владельца </param>
        /// <param name="pDatestart"> Дата и время начала временного интервала </param>
        /// <param name="pDateend"> Дата и время окончания временного интервала </param>
        /// <param name="pSearchstring"> Строка поиска </param>
        /// <param name="pSortid"> ID сортировки 1 - По наименованию (ASC), 2 - По адресу (ASC), 3 - По производителю (ASC), 4 - По типу (ASC) </param>
        /// <param name="pSortdirection"> Направление сортировки  0- по возрастанию, 1 - по убыванию</param>
        /// <param name="pRowsonpage"> Количество строк на странице </param>
        /// <param name="pRowsoffset"> Смещение первой строки от начала выборки </param>
        public List<WebStationsHistoryGet_Result> WebStationsHistoryGet(Guid? pLibraryid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, string pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            var p_libraryid = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var p_datestart = new Npgsql.NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var p_dateend = new Npgsql.NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            var p_searchstring = new Npgsql.NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var p_sortid = new Npgsql.NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
            var p_sortdirection = new Npgsql.NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
            // Paging is by offset. Page n of size s needs pRowsoffset = (n - 1) * s. For example,
            // page 3 with 20 rows per page is pRowsonpage 20 and pRowsoffset 40.
            var p_rowsonpage = new Npgsql.NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var p_rowsoffset = new Npgsql.NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));
            // The database function is called positionally. The @ names only bind values, so their
            // order in this text must follow the parameter order of web_stations_history_get.
            // Swapping two placeholders of the same type would silently pass values to the wrong
            // parameters.
            var sql = "SELECT * FROM public.web_stations_history_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
            return this.Set<WebStationsHistoryGet_Result>().FromSqlRaw(sql, p_libraryid, p_ownerid, p_datestart, p_dateend, p_searchstring, p_sortid, p_sortdirection, p_rowsonpage, p_rowsoffset).ToList();
        }

        /// <summary>
        /// История терминалов 
        /// </summary>
        /// <param name="pLibraryid"> Id библиотеки </param>
        /// <param name="pOwnerid"> Id владельца </param>
        /// <param name="pDatestart"> Дата и время начала временного интервала </param>
        /// <param name="pDateend"> Дата и время окончания временного интервала </param>
        /// <param name="pSearchstring"> Строка поиска </param>
        /// <param name="pSortid"> ID сортировки 1 - По наименованию (ASC), 2 - По адресу (ASC), 3 - По производителю (ASC), 4 - По типу (ASC) </param>
        /// <param name="pSortdirection"> Направление сортировки  0- по возрастанию, 1 - по убыванию</param>
        /// <param name="pRowsonpage"> Количество строк на странице </param>
        /// <param name="pRowsoffset"> Смещение первой строки от начала выборки </param>
        public Task<List<WebStationsHistoryGet_Result>> WebStationsHistoryGetAsync(Guid? pLibraryid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, string pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            var p_libraryid = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var p_datestart = new Npgsql.NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var p_dateend = new Npgsql.NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            var p_searchstring = new Npgsql.NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var p_sortid = new Npgsql.NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
            var p_sortdirection = new Npgsql.NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
            var p_rowsonpage = new Npgsql.NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var p_rowsoffset = new Npgsql.NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));
            var sql = "SELECT * FROM public.web_stations_history_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
            return this.Set<WebStationsHistoryGet_Result>().FromSqlRaw(sql, p_libraryid, p_ownerid, p_datestart, p_dateend, p_searchstring, p_sortid, p_sortdirection, p_rowsonpage, p_rowsoffset).ToListAsync();
        }

        /// <summary>
        /// Типы терминалов 
        /// </summary>
        public List<WebStationsTypesGet_Result> WebStationsTypesGet()
        {
            var sql = "SELECT * FROM public.web_stations_types_get()";
            return this.Set<WebStationsTypesGet_Result>().FromSqlRaw(sql).ToList();
        }

        /// <summary>
        /// Типы терминалов 
        /// </summary>
        public Task<List<WebStationsTypesGet_Result>> WebStationsTypesGetAsync()
        {
            var sql = "SELECT * FROM public.web_stations_types_get()";
            return this.Set<WebStationsTypesGet_Result>().FromSqlRaw(sql).ToListAsync();
        }

        /// <summary>
        /// Перевод статуса книг в заказе в "обработана" 
        /// </summary>
        /// <param name="pBookRfid"> RFID обработанной книги  </param>
        /// <param name="pOrderId"> Id заказа </param>
        public int WebVendingOrderBookProcessedSet(string pBookRfid, int? pOrderId)
        {
            var p_book_rfid = new Npgsql.NpgsqlParameter("@p_book_rfid", SqlNullIfEmpty(pBookRfid, null));
            var p_order_id = new Npgsql.NpgsqlParameter("@p_order_id", SqlNullIfEmpty(pOrderId, null));
            var sql = "SELECT * FROM public.web_vending_order_book_processed_set(@p_book_rfid, @p_order_id)";
            // ExecuteSqlRaw returns the provider's affected-row count, not the function's result.
            // Whatever web_vending_order_book_processed_set returns is discarded, so the caller
            // cannot read it from this method.
            return Database.ExecuteSqlRaw(sql, p_book_rfid, p_order_id);
        }

        /// <summary>
        /// Перевод статуса книг в заказе в "обработана" 
        /// </summary>
        /// <param name="pBookRfid"> RFID обработанной книги  </param>
        /// <param name="pOrderId"> Id заказа </param>
        public Task<int> WebVendingOrderBookProcessedSetAsync(string pBookRfid, int? pOrderId)
        {
            var p_book_rfid = new Npgsql.NpgsqlParameter("@p_book_rfid", SqlNullIfEmpty(pBookRfid, null));
            var p_order_id = new Npgsql.NpgsqlParameter("@p_order_id", SqlNullIfEmpty(pOrderId, null));
            var sql = "SELECT * FROM public.web_vending_order_book_processed_set(@p_book_rfid, @p_order_id)";
            // As in the sync version, the function's own result is discarded and the awaiting
            // caller only sees the row count. The context must not be used for another query until
            // this task completes.
            return Database.ExecuteSqlRawAsync(sql, p_book_rfid, p_order_id);
        }

        /// <summary>
        /// История вендингов 
        /// </summary>
        /// <param name="pLibraryid"> Id библиотеки </param>
        /// <param name="pOwnerid"> Id владельца </param>
        /// <param name="pDatestart"> Дата и время начала временного интервала </param>
        /// <param name="pDateend"> Дата и время окончания временного интервала </param>
        /// <param name="pSearchstring"> Строка поиска </param>
        /// <param name="pSortid"> ID сортировки 1 - По номеру вендинга (ASC), 2 - По библиотеке (ASC), 3 - По адресу (ASC), 4 - По типу (ASC), 5 - По количеству заказов (ASC), 6 - По  времени обновления состояния (ASC) </param>
        /// <param name="pSortdirection"> Направление сортировки  0- по возрастанию, 1 - по убыванию</param>
        /// <param name="pRowsonpage"> Количество строк на странице </param>
        /// <param name="pRowsoffset"> Смещение первой строки от начала выборки </param>
        public List<WebVendingOrdersGet_Result> WebVendingOrdersGet(Guid? pLibraryid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, string pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            var p_libraryid = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var p_datestart = new Npgsql.NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var p_dateend = new Npgsql.NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            var p_searchstring = new Npgsql.NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            // Sort ids here run from 1 to 6 and differ from those of web_stations_history_get and
            // web_vendings_history_get. The same number sorts by a different column in each
            // function, so ids cannot be shared between these calls.
            var p_sortid = new Npgsql.NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
            var p_sortdirection = new Npgsql.NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
            var p_rowsonpage = new Npgsql.NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var p_rowsoffset = new Npgsql.NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));
            var sql = "SELECT * FROM public.web_vending_orders_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
            return this.Set<WebVendingOrdersGet_Result>().FromSqlRaw(sql, p_libraryid, p_ownerid, p_datestart, p_dateend, p_searchstring, p_sortid, p_sortdirection, p_rowsonpage, p_rowsoffset).ToList();
        }

        /// <summary>
        /// История вендингов 
        /// </summary>
        /// <param name="pLibraryid"> Id библиотеки </param>
        /// <param name="pOwnerid"> Id владельца </param>
        /// <param name="pDatestart"> Дата и время начала временного интервала </param>
        /// <param name="pDateend"> Дата и время окончания временного интервала </param>
        /// <param name="pSearchstring"> Строка поиска </param>
        /// <param name="pSortid"> ID сортировки 1 - По номеру вендинга (ASC), 2 - По библиотеке (ASC), 3 - По адресу (ASC), 4 - По типу (ASC), 5 - По количеству заказов (ASC), 6 - По  времени обновления состояния (ASC) </param>
        /// <param name="pSortdirection"> Направление сортировки  0- по возрастанию, 1 - по убыванию</param>
        /// <param name="pRowsonpage"> Количество строк на странице </param>
        /// <param name="pRowsoffset"> Смещение первой строки от начала выборки </param>
        public Task<List<WebVendingOrdersGet_Result>> WebVendingOrdersGetAsync(Guid? pLibraryid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, string pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            var p_libraryid = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var p_datestart = new Npgsql.NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var p_dateend = new Npgsql.NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            var p_searchstring = new Npgsql.NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var p_sortid = new Npgsql.NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
            var p_sortdirection = new Npgsql.NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
            var p_rowsonpage = new Npgsql.NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var p_rowsoffset = new Npgsql.NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));
            var sql = "SELECT * FROM public.web_vending_orders_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
            return this.Set<WebVendingOrdersGet_Result>().FromSqlRaw(sql, p_libraryid, p_ownerid, p_datestart, p_dateend, p_searchstring, p_sortid, p_sortdirection, p_rowsonpage, p_rowsoffset).ToListAsync();
        }

        /// <summary>
        /// Страница состояния вендингов 
        /// </summary>
        /// <param name="pStationid"> Id станции </param>
        /// <param name="pSearchstring"> Строка поиска </param>
        /// <param name="pRowsonpage"> Количество строк на странице </param>
        /// <param name="pRowsoffset"> Смещение первой строки от начала выборки </param>
        public List<WebVendingStateGet_Result> WebVendingStateGet(Guid? pStationid, string pSearchstring, int? pRowsonpage, int? pRowsoffset)
        {
            var p_stationid = new Npgsql.NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var p_searchstring = new Npgsql.NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var p_rowsonpage = new Npgsql.NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var p_rowsoffset = new Npgsql.NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));
            // Unlike the history queries, this one takes no date range and no sort id, only search
            // text and paging. Row order is whatever the function returns.
            var sql = "SELECT * FROM public.web_vending_state_get(@p_stationid, @p_searchstring, @p_rowsonpage, @p_rowsoffset)";
            return this.Set<WebVendingStateGet_Result>().FromSqlRaw(sql, p_stationid, p_searchstring, p_rowsonpage, p_rowsoffset).ToList();
        }

        /// <summary>
        /// Страница состояния вендингов 
        /// </summary>
        /// <param name="pStationid"> Id станции </param>
        /// <param name="pSearchstring"> Строка поиска </param>
        /// <param name="pRowsonpage"> Количество строк на странице </param>
        /// <param name="pRowsoffset"> Смещение первой строки от начала выборки </param>
        public Task<List<WebVendingStateGet_Result>> WebVendingStateGetAsync(Guid? pStationid, string pSearchstring, int? pRowsonpage, int? pRowsoffset)
        {
            var p_stationid = new Npgsql.NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var p_searchstring = new Npgsql.NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var p_rowsonpage = new Npgsql.NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var p_rowsoffset = new Npgsql.NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));
            var sql = "SELECT * FROM public.web_vending_state_get(@p_stationid, @p_searchstring, @p_rowsonpage, @p_rowsoffset)";
            return this.Set<WebVendingStateGet_Result>().FromSqlRaw(sql, p_stationid, p_searchstring, p_rowsonpage, p_rowsoffset).ToListAsync();
        }

        /// <summary>
        /// Данные 
        /// </summary>
        /// <param name="pLibraryid"> Id библиотеки </param>
        /// <param name="pOwnerid"> Id владельца </param>
        public List<WebVendingsGet_Result> WebVendingsGet(Guid? pLibraryid, Guid? pOwnerid)
        {
            var p_libraryid = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var sql = "SELECT * FROM public.web_vendings_get(@p_libraryid, @p_ownerid)";
            return this.Set<WebVendingsGet_Result>().FromSqlRaw(sql, p_libraryid, p_ownerid).ToList();
        }

        /// <summary>
        /// Данные 
        /// </summary>
        /// <param name="pLibraryid"> Id библиотеки </param>
        /// <param name="pOwnerid"> Id владельца </param>
        public Task<List<WebVendingsGet_Result>> WebVendingsGetAsync(Guid? pLibraryid, Guid? pOwnerid)
        {
            var p_libraryid = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var sql = "SELECT * FROM public.web_vendings_get(@p_libraryid, @p_ownerid)";
            return this.Set<WebVendingsGet_Result>().FromSqlRaw(sql, p_libraryid, p_ownerid).ToListAsync();
        }

        /// <summary>
        /// История вендингов 
        /// </summary>
        /// <param name="pLibraryid"> Id библиотеки </param>
        /// <param name="pOwnerid"> Id владельца </param>
        /// <param name="pDatestart"> Дата и время начала временного интервала </param>
        /// <param name="pDateend"> Дата и время окончания временного интервала </param>
        /// <param name="pSearchstring"> Строка поиска </param>
        /// <param name="pSortid"> ID сортировки 1 - По номеру вендинга (ASC), 2 - По библиотеке (ASC), 3 - По адресу (ASC), 4 - По типу (ASC), 5 - По количеству отданных книг, 6 - По статусу  </param>
        /// <param name="pSortdirection"> Направление сортировки  0- по возрастанию, 1 - по убыванию</param>
        /// <param name="pRowsonpage"> Количество строк на странице </param>
        /// <param name="pRowsoffset"> Смещение первой строки от начала выборки </param>
        public List<WebVendingsHistoryGet_Result> WebVendingsHistoryGet(Guid? pLibraryid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, string pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            var p_libraryid = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var p_datestart = new Npgsql.NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var p_dateend = new Npgsql.NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            var p_searchstring = new Npgsql.NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var p_sortid = new Npgsql.NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
            var p_sortdirection = new Npgsql.NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
            var p_rowsonpage = new Npgsql.NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var p_rowsoffset = new Npgsql.NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));
            var sql = "SELECT * FROM public.web_vendings_history_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
            return this.Set<WebVendingsHistoryGet_Result>().FromSqlRaw(sql, p_libraryid, p_ownerid, p_datestart, p_dateend, p_searchstring, p_sortid, p_sortdirection, p_rowsonpage, p_rowsoffset).ToList();
        }

        /// <summary>
        /// История вендингов 
        /// </summary>
        /// <param name="pLibraryid"> Id библиотеки </param>
        /// <param name="pOwnerid"> Id владельца </param>
        /// <param name="pDatestart"> Дата и время начала временного интервала </param>
        /// <param name="pDateend"> Дата и время окончания временного интервала </param>
        /// <param name="pSearchstring"> Строка поиска </param>
        /// <param name="pSortid"> ID сортировки 1 - По номеру вендинга (ASC), 2 - По библиотеке (ASC), 3 - По адресу (ASC), 4 - По типу (ASC), 5 - По количеству отданных книг, 6 - По статусу  </param>
        /// <param name="pSortdirection"> Направление сортировки  0- по возрастанию, 1 - по убыванию</param>
        /// <param name="pRowsonpage"> Количество строк на странице </param>
        /// <param name="pRowsoffset"> Смещение первой строки от начала выборки </param>
        public Task<List<WebVendingsHistoryGet_Result>> WebVendingsHistoryGetAsync(Guid? pLibraryid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, string pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            var p_libraryid = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var p_datestart = new Npgsql.NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var p_dateend = new Npgsql.NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            var p_searchstring = new Npgsql.NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var p_sortid = new Npgsql.NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
            var p_sortdirection = new Npgsql.NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
            var p_rowsonpage = new Npgsql.NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var p_rowsoffset = new Npgsql.NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));
            var sql = "SELECT * FROM public.web_vendings_history_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
            return this.Set<WebVendingsHistoryGet_Result>().FromSqlRaw(sql, p_libraryid, p_ownerid, p_datestart, p_dateend, p_searchstring, p_sortid, p_sortdirection, p_rowsonpage, p_rowsoffset).ToListAsync();
        }

        /// <summary>
        /// Получение версий разделов сословаря по владельцу 
        /// </summary>
        /// <param name="pOwnerid"> Id программы-обработчика </param>
        public List<WebVersionGet_Result> WebVersionGet(Guid? pOwnerid)
        {
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var sql = "SELECT * FROM public.web_version_get(@p_ownerid)";
            return this.Set<WebVersionGet_Result>().FromSqlRaw(sql, p_ownerid).ToList();
        }

        /// <summary>
        /// Получение версий разделов сословаря по владельцу 
        /// </summary>
        /// <param name="pOwnerid"> Id программы-обработчика </param>
        public Task<List<WebVersionGet_Result>> WebVersionGetAsync(Guid? pOwnerid)
        {
            var p_ownerid = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var sql = "SELECT * FROM public.web_version_get(@p_ownerid)";
            return this.Set<WebVersionGet_Result>().FromSqlRaw(sql, p_ownerid).ToListAsync();
        }

        /// <summary>
        /// This constructor uses the parameterless base constructor. All configuration therefore
        /// comes from OnConfiguring and the stored connection string.
        /// </summary>
        public AppDbContext(string connStr)
        {
            // ConnStr is read only in OnConfiguring, which runs once when this instance is first
            // used. Changing it after the first query has no effect on this context.
            ConnStr=connStr;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // When a provider has already been configured for this context, this block is skipped
            // entirely and ConnStr is not used.
            if (!optionsBuilder.IsConfigured)
            {
                // Property names map to snake_case column names, so each _Result class must match
                // the columns its database function returns. For example, DateLastOnline reads
                // date_last_online. Renaming a property changes the column it expects. A property
                // with no matching column in the result makes the FromSqlRaw query throw.
                optionsBuilder.UseNpgsql(ConnStr).UseSnakeCaseNamingConvention();

                // The logger is attached only while a debugger is attached, so SQL is not logged
                // through it in ordinary runs.
                if (System.Diagnostics.Debugger.IsAttached)
                    optionsBuilder.UseLoggerFactory(DbLogger);
            }
        }

        /// <summary>
        /// EF Core builds this model once per context type and caches it, so the reflection scan
        /// below runs once rather than for every instance. The scan uses GetType(), which is the
        /// runtime type. A context derived from this one in another namespace or assembly would
        /// look for _Result classes there instead.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Результаты функций БД (FromSqlRaw): без ключа и без таблицы
            foreach (var type in GetType().Assembly.GetTypes().Where(t => t.Namespace == GetType().Namespace && t.Name.EndsWith("_Result")))
            {
                // HasNoKey makes these read-only query types: EF never tracks them, and
                // SaveChanges cannot write them. ToTable(null) keeps them off every table, so
                // migrations create nothing for them and they can only be read through FromSqlRaw.
                // A result class outside this namespace, or one whose name lacks the exact _Result
                // suffix, is skipped here. Set<T>() on such a class then fails at run time because
                // the type is not in the model.
                modelBuilder.Entity(type).HasNoKey().ToTable((string)null);
            }

            // Ключи, которые соглашение не находит
            modelBuilder.Entity<AttachFile>().HasKey(x => x.Uid);
            // A key tells EF that its value identifies one row. Tracking two rows with the same
            // value in one context throws. Keys on LoginId or StationId make these tables hold at
            // most one row per login or per station.
            modelBuilder.Entity<AuthLoginRolesExt>().HasKey(x => x.LoginId);
            modelBuilder.Entity<BkBook>().HasKey(x => x.BookId);
            // Composite key: a row is identified by the pair, so one book code may appear once per
            // library. The order of the properties in the anonymous type sets the order of the key
            // columns.
            modelBuilder.Entity<BkBooksCache>().HasKey(x => new { x.BookCode, x.LibraryId });
            // The value itself is the key, so each day value can occur only once in the table.
            modelBuilder.Entity<DirDay>().HasKey(x => x.DayValue);
            modelBuilder.Entity<DirHoursDay>().HasKey(x => x.HourValue);
            modelBuilder.Entity<FdVisitorsFullCadre>().HasKey(x => x.VisitorPhotoId);
            modelBuilder.Entity<FdVisitorsValue>().HasKey(x => x.VisitorPhotoId);
            modelBuilder.Entity<GptVoiceAssistantSetting>().HasKey(x => x.StationId);
            // The pair is the key, so a template can be linked to many stations, and a station to
            // many templates. The same link cannot be added twice.
            modelBuilder.Entity<GptVoiceTemplateStation>().HasKey(x => new { x.TemplateId, x.StationId });
            modelBuilder.Entity<LibBooksCover>().HasKey(x => x.BookId);
            modelBuilder.Entity<MonStationsBannersTask>().HasKey(x => new { x.BannerId, x.StationId });
            modelBuilder.Entity<MonStationsConfig>().HasKey(x => x.StationId);
            // This log has no key. EF can read it but never inserts, updates or deletes its rows
            // through SaveChanges.
            modelBuilder.Entity<MonStationsStatesUpdateLog>().HasNoKey();
            modelBuilder.Entity<MonitorDevice>().HasKey(x => x.DeviceId);
            modelBuilder.Entity<MonitorDeviceDatum>().HasKey(x => x.IdKey); // id — номер строки в установке-источнике
            modelBuilder.Entity<MonitorGatesCounter>().HasKey(x => x.IdKey);
            modelBuilder.Entity<MonitorGatesEa>().HasKey(x => x.IdKey);
            modelBuilder.Entity<MonitorGatesEventHistory>().HasKey(x => x.IdKey);
            modelBuilder.Entity<MonitorInternal>().HasKey(x => x.Guid);
            modelBuilder.Entity<MonitorInternalsSnapshot>().HasKey(x => x.Guid);
            modelBuilder.Entity<MonitorStationsEventHistory>().HasKey(x => x.IdKey);
            modelBuilder.Entity<PropAi>().HasKey(x => x.LoginId);
            modelBuilder.Entity<PropCommon>().HasKey(x => x.LoginId);
            modelBuilder.Entity<PropEmail>().HasKey(x => x.LoginId);
            modelBuilder.Entity<PropFaceDetect>().HasKey(x => x.LoginId);
            modelBuilder.Entity<PropProxyServer>().HasKey(x => x.LoginId);
            modelBuilder.Entity<SkSafekeepersMastersRfid>().HasKey(x => new { x.MasterRfidId, x.SafeKeeperId });
            modelBuilder.Entity<UpdVersionDescription>().HasKey(x => x.VersionId);
            // This is a one-to-one relationship in which VersionId is both the key and the foreign
            // key. A description therefore shares its id with its version, and there is at most
            // one description per version. HasKey above and HasForeignKey here must name the same
            // property. WithOne() has no inverse navigation, so the version side exposes no
            // description.
            modelBuilder.Entity<UpdVersionDescription>().HasOne(x => x.Version).WithOne().HasForeignKey<UpdVersionDescription>(x => x.VersionId);
        }

    }

    /// <summary>
    /// This class is picked up by the suffix scan in OnModelCreating. It must stay in this
    /// namespace and keep a name ending in _Result to remain queryable with Set&lt;T&gt;().
    /// </summary>
    public class BookBookCodeGet_Result
    {
        /// <summary>
        /// Код книги
        /// </summary>
        public string BookCode { get; set; }

    }

    public class BookBooksCacheGet_Result
    {
        /// <summary>
        /// Код книги
        /// </summary>
        public string BookCode { get; set; }

    }

    /// <summary>
    /// Read from column is_checkout. It must stay bool?, because null carries the "not found" case.
    /// A non-nullable bool would make a row with a null value throw during materialization.
    /// </summary>
    public class CoreIsBookCheckoutGet_Result
    {
        /// <summary>
        /// Признак выдачи книги: null - книга не найдена, true - книга выдана, false - книга не выдана
        /// </summary>
        public bool? IsCheckout { get; set; }

    }

    public class EasybookdllDeviceIsLicenseValid_Result
    {
        /// <summary>
        /// С нами ли лицензия
        /// </summary>
        public int? IsActiveForLicense { get; set; }

        /// <summary>
        /// Текущее количество привязок
        /// </summary>
        public long? ActiveCount { get; set; }

        /// <summary>
        /// Нужное количество	привязок
        /// </summary>
        public int? OwnerTagServiceCount { get; set; }

        /// <summary>
        /// CFG
        /// </summary>
        public string CFG { get; set; }

        public string CFG2 { get; set; }

        /// <summary>
        /// Hash от исходных данных
        /// </summary>
        public string OwnerTagServiceCountHash { get; set; }

        /// <summary>
        /// Идентификатор лицензии
        /// </summary>
        public Guid? OwnerID { get; set; }

        /// <summary>
        /// Результат работы сервера
        /// </summary>
        public string TS1 { get; set; }

    }

    public class EasybookdllLibraryInfoGet_Result
    {
        public Guid? LibraryID { get; set; }

        /// <summary>
        /// request library info LOGON TS OK
        /// </summary>
        public string TS { get; set; }

        public string TS1 { get; set; }

    }

    public class EasybookdllReaderInfoGet_Result
    {
        public int? ID { get; set; }

        public DateTime? DateCreated { get; set; }

        public string Name { get; set; }

        public string AbisCode { get; set; }

        public string RFIDCode { get; set; }

        public string SerialNumber { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// byte[] maps to PostgreSQL bytea, so the whole photo is loaded with every row returned.
        /// </summary>
        public byte[] Photo { get; set; }

    }

    public class EasybookdllReaderModify_Result
    {
        /// <summary>
        /// Id обновленной или вставленной записи
        /// </summary>
        public int? NewId { get; set; }

    }

    /// <summary>
    /// Every property is nullable, so rows with null columns still load. Making one non-nullable
    /// would make any row with a null in that column throw when read.
    /// </summary>
    public class FdDeviceCamerasByIdGet_Result
    {
        /// <summary>
        /// Id, ControllerID
        /// </summary>
        public int? ID { get; set; }

        /// <summary>
        /// Название
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Id контроллера
        /// </summary>
        public int? DeviceID { get; set; }

        /// <summary>
        /// Номер канала
        /// </summary>
        public int? ChannelNo { get; set; }

        /// <summary>
        /// Дата-время добавления
        /// </summary>
        public DateTime? DateCreated { get; set; }

        public bool? IsActive { get; set; }

        /// <summary>
        /// Дата-время последней связи
        /// </summary>
        public DateTime? DateLastOnline { get; set; }

        /// <summary>
        /// Аппаратн id камеры (из брэнда)
        /// </summary>
        public string HardwareID { get; set; }

        /// <summary>
        /// IP
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// Login
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Пароль
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Port
        /// </summary>
        public int? Port { get; set; }

    }
}
