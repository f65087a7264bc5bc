/*
 * Wraps PostgreSQL functions in the public schema as methods on the context. Each method builds
 * one NpgsqlParameter per argument, embeds a fixed SELECT * FROM function(...) call and hands both
 * to EF Core. Query methods map the returned rows onto a result type through Set<T>().FromSqlRaw
 * and read them with ToList or ToListAsync. The two modify/set pairs run through
 * Database.ExecuteSqlRaw and do not read the function's rows. Nearly every call has a synchronous
 * method and an Async twin with the same SQL text and parameter list, so an edit to one must be
 * copied to the other; no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
        /// <summary>
        /// No parameters are sent and the function is called with an empty argument list. The
        /// returned columns must match by name the properties EF Core maps on
        /// WebLoginRolesGet_Result, or reading the rows fails.
        /// </summary>
        public Task<List<WebLoginRolesGet_Result>> WebLoginRolesGetAsync()
        {
            // The function name is qualified with the public schema, so which function runs does
            // not depend on the connection's search_path.
            var sql = "SELECT * FROM public.web_login_roles_get()";
            // ToListAsync is returned without being awaited, so any database error surfaces when
            // the caller awaits the Task, not inside this method.
            return Set<WebLoginRolesGet_Result>().FromSqlRaw(sql).ToListAsync();
        }

        /// <summary>
        /// Filtering, sorting and paging all happen inside web_logins_get, and the seven values are
        /// passed through unchanged. For example, a page size of 20 at offset 40 arrives in SQL as
        /// 20 and 40, and the function decides which rows that means.
        /// </summary>
        public List<WebLoginsGet_Result> WebLoginsGet(Guid? pOwnerid, string? pSearchstring, int? pSortid, int? pSortdirection, int? pFilterid, int? pRowsonpage, int? pRowsoffset)
        {
            // Each argument goes through SqlNullIfEmpty before it becomes the parameter value. No
            // NpgsqlDbType is set, so Npgsql picks the PostgreSQL type from the runtime type of
            // the value it receives.
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var paramSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
            var paramSortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
            var paramSortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
            var paramFilterid = new NpgsqlParameter("@p_filterid", SqlNullIfEmpty(pFilterid));
            var paramRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
            var paramRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));
            // Placeholders bind by name, so the order of the parameter objects passed to
            // FromSqlRaw does not matter. The order of the placeholders in this string does
            // matter, because it must follow the function's positional argument list.
            var sql = "SELECT * FROM public.web_logins_get(@p_ownerid, @p_searchstring, @p_sortid, @p_sortdirection, @p_filterid, @p_rowsonpage, @p_rowsoffset)";
            // FromSqlRaw uses the SELECT as the query source for WebLoginsGet_Result, so that type
            // must be in the model and each mapped property needs a column of the same name.
            // ToList runs the command synchronously and blocks the calling thread until every row
            // is read.
            return Set<WebLoginsGet_Result>().FromSqlRaw(sql, paramOwnerid, paramSearchstring, paramSortid, paramSortdirection, paramFilterid, paramRowsonpage, paramRowsoffset).ToList();
        }
        /// <summary>
        /// Async twin of WebLoginsGet with the same seven parameters and SQL. It differs only in
        /// ending with ToListAsync, so the Task completes once all rows are read.
        /// </summary>
        public Task<List<WebLoginsGet_Result>> WebLoginsGetAsync(Guid? pOwnerid, string? pSearchstring, int? pSortid, int? pSortdirection, int? pFilterid, int? pRowsonpage, int? pRowsoffset)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var paramSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
            var paramSortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
            var paramSortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
            var paramFilterid = new NpgsqlParameter("@p_filterid", SqlNullIfEmpty(pFilterid));
            var paramRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
            var paramRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));
            var sql = "SELECT * FROM public.web_logins_get(@p_ownerid, @p_searchstring, @p_sortid, @p_sortdirection, @p_filterid, @p_rowsonpage, @p_rowsoffset)";
            return Set<WebLoginsGet_Result>().FromSqlRaw(sql, paramOwnerid, paramSearchstring, paramSortid, paramSortdirection, paramFilterid, paramRowsonpage, paramRowsoffset).ToListAsync();
        }
        /// <summary>
        /// Calls web_reader_photo_modify for its side effect. When the value reaching the parameter
        /// is a byte array, Npgsql sends it as bytea in a single parameter.
        /// </summary>
        public int WebReaderPhotoModify(int? pReaderid, byte[]? pPhoto)
        {
            var paramReaderid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));
            var paramPhoto = new NpgsqlParameter("@p_photo", SqlNullIfEmpty(pPhoto));
            var sql = "SELECT * FROM public.web_reader_photo_modify(@p_readerid, @p_photo)";
            // ExecuteSqlRaw does not read the function's result set, so whatever the function
            // returns is dropped. The int returned here is the affected-row count that EF Core
            // reports for the command, not a value produced by the function.
            return Database.ExecuteSqlRaw(sql, paramReaderid, paramPhoto);
        }
        /// <summary>
        /// Async twin of WebReaderPhotoModify. The Task from ExecuteSqlRawAsync is returned
        /// unawaited, so the outcome and any exception arrive when the caller awaits it.
        /// </summary>
        public Task<int> WebReaderPhotoModifyAsync(int? pReaderid, byte[]? pPhoto)
        {
            var paramReaderid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));
            var paramPhoto = new NpgsqlParameter("@p_photo", SqlNullIfEmpty(pPhoto));
            var sql = "SELECT * FROM public.web_reader_photo_modify(@p_readerid, @p_photo)";
            return Database.ExecuteSqlRawAsync(sql, paramReaderid, paramPhoto);
        }
        /// <summary>
        /// Calls web_reader_rfid_code_set. As with the photo methods, the returned int comes from
        /// ExecuteSqlRaw and does not show whether the function accepted the code.
        /// </summary>
        public int WebReaderRfidCodeSet(int? pReaderid, string? pRfidcode)
        {
            var paramReaderid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));
            // The code travels as a bound parameter rather than being spliced into the SQL text,
            // so quotes or other characters in it reach the function as data.
            var paramRfidcode = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode));
            var sql = "SELECT * FROM public.web_reader_rfid_code_set(@p_readerid, @p_rfidcode)";
            return Database.ExecuteSqlRaw(sql, paramReaderid, paramRfidcode);
        }
        /// <summary>
        /// Async twin of WebReaderRfidCodeSet with the same two parameters and SQL text.
        /// </summary>
        public Task<int> WebReaderRfidCodeSetAsync(int? pReaderid, string? pRfidcode)
        {
            var paramReaderid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));
            var paramRfidcode = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode));
            var sql = "SELECT * FROM public.web_reader_rfid_code_set(@p_readerid, @p_rfidcode)";
            return Database.ExecuteSqlRawAsync(sql, paramReaderid, paramRfidcode);
        }
        /// <summary>
        /// Follows the same pattern as WebLoginsGet without the filter argument. Six values go to
        /// web_readers_get, which applies the search, sort and page window.
        /// </summary>
        public List<WebReadersGet_Result> WebReadersGet(Guid? pOwnerid, string? pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var paramSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
            var paramSortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
            var paramSortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
            var paramRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
            var paramRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));
            // There are six placeholders for six parameters. Adding an argument means changing the
            // signature, creating its parameter, placing its placeholder at the matching position
            // and passing it to FromSqlRaw, in this method and in its Async twin.
            var sql = "SELECT * FROM public.web_readers_get(@p_ownerid, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
            return Set<WebReadersGet_Result>().FromSqlRaw(sql, paramOwnerid, paramSearchstring, paramSortid, paramSortdirection, paramRowsonpage, paramRowsoffset).ToList();
        }
        /// <summary>
        /// Async twin of WebReadersGet with the same six parameters and SQL text.
        /// </summary>
        public Task<List<WebReadersGet_Result>> WebReadersGetAsync(Guid? pOwnerid, string? pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var paramSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
            var paramSortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
            var paramSortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
            var paramRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
            var paramRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));
            var sql = "SELECT * FROM public.web_readers_get(@p_ownerid, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
            return Set<WebReadersGet_Result>().FromSqlRaw(sql, paramOwnerid, paramSearchstring, paramSortid, paramSortdirection, paramRowsonpage, paramRowsoffset).ToListAsync();
        }
        /// <summary>
        /// Only the owner id is sent. If the function returns no rows, ToList yields an empty list
        /// rather than null.
        /// </summary>
        public List<WebReadersStatsGet_Result> WebReadersStatsGet(Guid? pOwnerid)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_readers_stats_get(@p_ownerid)";
            return Set<WebReadersStatsGet_Result>().FromSqlRaw(sql, paramOwnerid).ToList();
        }
        /// <summary>
        /// Async twin of WebReadersStatsGet, returning the unawaited ToListAsync Task.
        /// </summary>
        public Task<List<WebReadersStatsGet_Result>> WebReadersStatsGetAsync(Guid? pOwnerid)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_readers_stats_get(@p_ownerid)";

            return Set<WebReadersStatsGet_Result>().FromSqlRaw(sql, paramOwnerid).ToListAsync();
        }
        /// <summary>
        /// The library id and owner id are passed through SqlNullIfEmpty independently. The
        /// function receives library before owner, which matches the placeholder order below.
        /// </summary>
        public List<WebReportDashboardGet_Result> WebReportDashboardGet(Guid? pLibraryid, Guid? pOwnerid)
        {
            var paramLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_dashboard_get(@p_libraryid, @p_ownerid)";
            return Set<WebReportDashboardGet_Result>().FromSqlRaw(sql, paramLibraryid, paramOwnerid).ToList();
        }
        /// <summary>
        /// Async twin of WebReportDashboardGet with the same two parameters in the same order.
        /// </summary>
        public Task<List<WebReportDashboardGet_Result>> WebReportDashboardGetAsync(Guid? pLibraryid, Guid? pOwnerid)
        {
            var paramLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_dashboard_get(@p_libraryid, @p_ownerid)";
            return Set<WebReportDashboardGet_Result>().FromSqlRaw(sql, paramLibraryid, paramOwnerid).ToListAsync();
        }
        /// <summary>
        /// The Advanced report methods take only the owner id. Unlike the dated report methods in
        /// this class, they send no date range or library.
        /// </summary>
        public List<WebReportDesktopReadersAdvancedGet_Result> WebReportDesktopReadersAdvancedGet(Guid? pOwnerid)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_desktop_readers_advanced_get(@p_ownerid)";
            return Set<WebReportDesktopReadersAdvancedGet_Result>().FromSqlRaw(sql, paramOwnerid).ToList();
        }
        /// <summary>
        /// Async twin of WebReportDesktopReadersAdvancedGet.
        /// </summary>
        public Task<List<WebReportDesktopReadersAdvancedGet_Result>> WebReportDesktopReadersAdvancedGetAsync(Guid? pOwnerid)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_desktop_readers_advanced_get(@p_ownerid)";

            return Set<WebReportDesktopReadersAdvancedGet_Result>().FromSqlRaw(sql, paramOwnerid).ToListAsync();
        }
        /// <summary>
        /// Both date bounds are forwarded unchanged. Whether pDateto is inclusive, and how the
        /// bounds are compared, is decided inside web_report_desktop_readers_get.
        /// </summary>
        public List<WebReportDesktopReadersGet_Result> WebReportDesktopReadersGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var paramDatefrom = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom));
            var paramDateto = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto));
            var paramLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            // The argument order is date from, date to, library, owner. The gates and safe-keepers
            // reports use the same order, so a shared change to that signature touches all six
            // dated methods.
            var sql = "SELECT * FROM public.web_report_desktop_readers_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return Set<WebReportDesktopReadersGet_Result>().FromSqlRaw(sql, paramDatefrom, paramDateto, paramLibraryid, paramOwnerid).ToList();
        }
        /// <summary>
        /// Async twin of WebReportDesktopReadersGet with the same four parameters and placeholder
        /// order.
        /// </summary>
        public Task<List<WebReportDesktopReadersGet_Result>> WebReportDesktopReadersGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var paramDatefrom = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom));
            var paramDateto = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto));
            var paramLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_desktop_readers_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return Set<WebReportDesktopReadersGet_Result>().FromSqlRaw(sql, paramDatefrom, paramDateto, paramLibraryid, paramOwnerid).ToListAsync();
        }
        /// <summary>
        /// Owner-only Advanced report for gates, built the same way as the desktop readers variant.
        /// </summary>
        public List<WebReportGatesAdvancedGet_Result> WebReportGatesAdvancedGet(Guid? pOwnerid)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_gates_advanced_get(@p_ownerid)";
            return Set<WebReportGatesAdvancedGet_Result>().FromSqlRaw(sql, paramOwnerid).ToList();
        }
        /// <summary>
        /// Async twin of WebReportGatesAdvancedGet.
        /// </summary>
        public Task<List<WebReportGatesAdvancedGet_Result>> WebReportGatesAdvancedGetAsync(Guid? pOwnerid)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_gates_advanced_get(@p_ownerid)";

            return Set<WebReportGatesAdvancedGet_Result>().FromSqlRaw(sql, paramOwnerid).ToListAsync();
        }
        /// <summary>
        /// Dated gates report with the same from, to, library, owner order as the desktop readers
        /// report.
        /// </summary>
        public List<WebReportGatesGet_Result> WebReportGatesGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var paramDatefrom = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom));
            var paramDateto = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto));
            var paramLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_gates_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return Set<WebReportGatesGet_Result>().FromSqlRaw(sql, paramDatefrom, paramDateto, paramLibraryid, paramOwnerid).ToList();
        }
        /// <summary>
        /// Async twin of WebReportGatesGet with the same parameters and SQL text.
        /// </summary>
        public Task<List<WebReportGatesGet_Result>> WebReportGatesGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var paramDatefrom = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom));
            var paramDateto = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto));
            var paramLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_gates_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return Set<WebReportGatesGet_Result>().FromSqlRaw(sql, paramDatefrom, paramDateto, paramLibraryid, paramOwnerid).ToListAsync();
        }
        /// <summary>
        /// Owner-only Advanced report for safe keepers, mapped onto
        /// WebReportSafeKeepersAdvancedGet_Result.
        /// </summary>
        public List<WebReportSafeKeepersAdvancedGet_Result> WebReportSafeKeepersAdvancedGet(Guid? pOwnerid)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_safe_keepers_advanced_get(@p_ownerid)";
            return Set<WebReportSafeKeepersAdvancedGet_Result>().FromSqlRaw(sql, paramOwnerid).ToList();
        }
        /// <summary>
        /// Async twin of WebReportSafeKeepersAdvancedGet.
        /// </summary>
        public Task<List<WebReportSafeKeepersAdvancedGet_Result>> WebReportSafeKeepersAdvancedGetAsync(Guid? pOwnerid)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_safe_keepers_advanced_get(@p_ownerid)";

            return Set<WebReportSafeKeepersAdvancedGet_Result>().FromSqlRaw(sql, paramOwnerid).ToListAsync();
        }
        /// <summary>
        /// Dated safe-keepers report with the same four-argument order as the other dated reports.
        /// </summary>
        public List<WebReportSafeKeepersGet_Result> WebReportSafeKeepersGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var paramDatefrom = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom));
            var paramDateto = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto));
            var paramLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_safe_keepers_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return Set<WebReportSafeKeepersGet_Result>().FromSqlRaw(sql, paramDatefrom, paramDateto, paramLibraryid, paramOwnerid).ToList();
        }
        /// <summary>
        /// Async twin of WebReportSafeKeepersGet with the same parameters and SQL text.
        /// </summary>
        public Task<List<WebReportSafeKeepersGet_Result>> WebReportSafeKeepersGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var paramDatefrom = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom));
            var paramDateto = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto));
            var paramLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_safe_keepers_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return Set<WebReportSafeKeepersGet_Result>().FromSqlRaw(sql, paramDatefrom, paramDateto, paramLibraryid, paramOwnerid).ToListAsync();
        }
        /// <summary>
        /// Owner-only Advanced report for skud. Its rows must match the mapped properties of
        /// WebReportSkudAdvancedGet_Result by column name.
        /// </summary>
        public List<WebReportSkudAdvancedGet_Result> WebReportSkudAdvancedGet(Guid? pOwnerid)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_skud_advanced_get(@p_ownerid)";
            return Set<WebReportSkudAdvancedGet_Result>().FromSqlRaw(sql, paramOwnerid).ToList();
        }
        /// <summary>
        /// Async twin of WebReportSkudAdvancedGet. The Task is returned unawaited, so errors
        /// surface when the caller awaits it.
        /// </summary>
        public Task<List<WebReportSkudAdvancedGet_Result>> WebReportSkudAdvancedGetAsync(Guid? pOwnerid)
        {
            var paramOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.web_report_skud_advanced_get(@p_ownerid)";

            return Set<WebReportSkudAdvancedGet_Result>().FromSqlRaw(sql, paramOwnerid).ToListAsync();
        }
}
