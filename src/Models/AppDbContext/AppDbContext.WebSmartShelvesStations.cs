/*
 * Wraps PostgreSQL functions in the public schema that read and change smart shelf, station and
 * banner data, exposing each as a method on the shared AppDbContext. Every method builds fresh
 * NpgsqlParameter objects from its arguments, passing each value through SqlNullIfEmpty first. It
 * then formats a SELECT * FROM call to one function and hands it to EF Core. Read methods
 * materialize rows through Set<T>().FromSqlRaw into a result type; write methods use
 * Database.ExecuteSqlRaw and return its count. Besides the context itself, the methods share no
 * state, and sync/async pairs repeat the same SQL text.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Npgsql;

namespace Service.Models.AppDbContext
{
    public partial class AppDbContext : DbContext
    {
        #region WebSmartShelfBooksOnlineGet

        /// <summary>
        /// Returns the ToListAsync task without awaiting it. The caller must await it before
        /// starting any other command on this same context instance, because EF Core refuses a
        /// second operation while one is still running on a DbContext.
        /// </summary>
        public Task<List<WebSmartShelfBooksOnlineGet_Result>> WebSmartShelfBooksOnlineGetAsync(
            Guid? pStationid,
            string pSearchstring,
            int? pRowsonpage,
            int? pRowsoffset)
        {
            // The parameter value is the result of SqlNullIfEmpty(argument, null), not the raw
            // argument. The same wrapping is applied to every argument in this file, so any change
            // to how empty values are sent to the database belongs in that helper, not here.
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var _pRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var _pRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

            // Placeholders bind to the parameters by name, but their position inside the function
            // call decides which function argument they fill. Swapping @p_rowsonpage and
            // @p_rowsoffset here would send the page size as the offset, even though every name
            // still matches.
            string sql = "SELECT * FROM public.web_smart_shelf_books_online_get(@p_stationid, @p_searchstring, @p_rowsonpage, @p_rowsoffset)";

            // Set<T>() only works if WebSmartShelfBooksOnlineGet_Result is part of the context's
            // model. With SELECT *, EF maps the function's output columns to that type's
            // properties by column name, so renaming a column in the function breaks
            // materialization here.
            return Set<WebSmartShelfBooksOnlineGet_Result>().FromSqlRaw(sql, _pStationid,
                                        _pSearchstring,
                                        _pRowsonpage,
                                        _pRowsoffset).ToListAsync();
        }

        #endregion

        #region WebSmartShelfsDashboardGet

        /// <summary>
        /// Synchronous form: ToList runs the query and blocks the calling thread until every row
        /// has been read into the list.
        /// </summary>
        public List<WebSmartShelfDashboardGet_Result> WebSmartShelfDashboardGet(
            Guid? pStationid)
        {
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));

            // This function takes only the station id, so any search, paging or date filtering of
            // dashboard rows is left to the function itself or to the caller.
            string sql = "SELECT * FROM public.web_smart_shelf_dashboard_get(@p_stationid)";

            return Set<WebSmartShelfDashboardGet_Result>().FromSqlRaw(sql, _pStationid)
                                             .ToList();
        }

        /// <summary>
        /// Async twin of WebSmartShelfDashboardGet. Its SQL and parameter must stay identical to
        /// the synchronous copy, because nothing links the two strings.
        /// </summary>
        public Task<List<WebSmartShelfDashboardGet_Result>> WebSmartShelfDashboardGetAsync(
            Guid? pStationid)
        {
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));

            string sql = "SELECT * FROM public.web_smart_shelf_dashboard_get(@p_stationid)";

            return Set<WebSmartShelfDashboardGet_Result>().FromSqlRaw(sql, _pStationid)
                                             .ToListAsync();
        }

        #endregion

        #region WebSmartShelfReturnsGet

        /// <summary>
        /// Filters returns by station, by an optional date window and by search text, and pages the
        /// result. No check happens in C# that pDatestart precedes pDateend or that the paging
        /// values are positive; the function alone decides what such input means.
        /// </summary>
        public List<WebSmartShelfReturnsGet_Result> WebSmartShelfReturnsGet(
            Guid? pStationid,
            DateTime? pDatestart,
            DateTime? pDateend,
            string pSearchstring,
            int? pRowsonpage,
            int? pRowsoffset)
        {
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            // Both dates pass through SqlNullIfEmpty separately, so the window can be open on
            // either side if the function treats a null bound as unlimited.
            var _pDatestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var _pDateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            var _pSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var _pRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var _pRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

            // Six placeholders in a fixed order: station, start, end, search, page size, offset.
            // Adding a function argument means updating this string, the parameter list below and
            // the async copy together.
            string sql = "SELECT * FROM public.web_smart_shelf_returns_get(@p_stationid, @p_datestart, @p_dateend, @p_searchstring, @p_rowsonpage, @p_rowsoffset)";

            return Set<WebSmartShelfReturnsGet_Result>().FromSqlRaw(sql, _pStationid,
                                        _pDatestart,
                                        _pDateend,
                                        _pSearchstring,
                                        _pRowsonpage,
                                        _pRowsoffset).ToList();
        }

        /// <summary>
        /// Same query as WebSmartShelfReturnsGet, returned as an unawaited task; the sync rule
        /// about one operation at a time on the context applies.
        /// </summary>
        public Task<List<WebSmartShelfReturnsGet_Result>> WebSmartShelfReturnsGetAsync(
            Guid? pStationid,
            DateTime? pDatestart,
            DateTime? pDateend,
            string pSearchstring,
            int? pRowsonpage,
            int? pRowsoffset)
        {
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pDatestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var _pDateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            var _pSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var _pRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var _pRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

            // Kept character for character equal to the synchronous SQL, so both methods return
            // the same rows for the same arguments.
            string sql = "SELECT * FROM public.web_smart_shelf_returns_get(@p_stationid, @p_datestart, @p_dateend, @p_searchstring, @p_rowsonpage, @p_rowsoffset)";

            return Set<WebSmartShelfReturnsGet_Result>().FromSqlRaw(sql, _pStationid,
                                        _pDatestart,
                                        _pDateend,
                                        _pSearchstring,
                                        _pRowsonpage,
                                        _pRowsoffset).ToListAsync();
        }

        #endregion

        #region WebSmartShelfStateGet

        /// <summary>
        /// Reads shelf state for a station, narrowed by search text and paged by rows-per-page and
        /// offset. For example, a page size of 20 with an offset of 40 asks for the third page, if
        /// the function applies them as a plain limit and offset.
        /// </summary>
        public List<WebSmartShelfStateGet_Result> WebSmartShelfStateGet(
            Guid? pStationid,
            string pSearchstring,
            int? pRowsonpage,
            int? pRowsoffset)
        {
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var _pRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var _pRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

            string sql = "SELECT * FROM public.web_smart_shelf_state_get(@p_stationid, @p_searchstring, @p_rowsonpage, @p_rowsoffset)";

            // The four parameters are passed in the same order as their placeholders. EF matches
            // them by name, but keeping the order aligned makes mismatches easy to spot.
            return Set<WebSmartShelfStateGet_Result>().FromSqlRaw(sql, _pStationid,
                                        _pSearchstring,
                                        _pRowsonpage,
                                        _pRowsoffset).ToList();
        }

        /// <summary>
        /// Async twin of WebSmartShelfStateGet, with identical SQL and parameters.
        /// </summary>
        public Task<List<WebSmartShelfStateGet_Result>> WebSmartShelfStateGetAsync(
            Guid? pStationid,
            string pSearchstring,
            int? pRowsonpage,
            int? pRowsoffset)
        {
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var _pRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var _pRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

            string sql = "SELECT * FROM public.web_smart_shelf_state_get(@p_stationid, @p_searchstring, @p_rowsonpage, @p_rowsoffset)";

            return Set<WebSmartShelfStateGet_Result>().FromSqlRaw(sql, _pStationid,
                                        _pSearchstring,
                                        _pRowsonpage,
                                        _pRowsoffset).ToListAsync();
        }

        #endregion

        #region WebSmartShelvesGet

        /// <summary>
        /// Looks shelves up by library and owner. Either id may be null; how a null filter is
        /// treated is decided inside the function.
        /// </summary>
        public List<WebSmartShelvesGet_Result> WebSmartShelvesGet(
            Guid? pLibraryId,
            Guid? pOwnerId)
        {
            // These names use the underscore form @p_library_id and @p_owner_id, unlike the
            // station methods. Each placeholder in the SQL must match its parameter name exactly,
            // or the command fails when it is bound.
            var _pLibraryId = new NpgsqlParameter("@p_library_id", SqlNullIfEmpty(pLibraryId, null));
            var _pOwnerId = new NpgsqlParameter("@p_owner_id", SqlNullIfEmpty(pOwnerId, null));

            string sql = "SELECT * FROM public.web_smart_shelves_get(@p_library_id, @p_owner_id)";

            return Set<WebSmartShelvesGet_Result>().FromSqlRaw(sql, _pLibraryId,
                                        _pOwnerId).ToList();
        }

        /// <summary>
        /// Async twin of WebSmartShelvesGet; the parameter names and SQL must stay the same as in
        /// the sync copy.
        /// </summary>
        public Task<List<WebSmartShelvesGet_Result>> WebSmartShelvesGetAsync(
            Guid? pLibraryId,
            Guid? pOwnerId)
        {
            var _pLibraryId = new NpgsqlParameter("@p_library_id", SqlNullIfEmpty(pLibraryId, null));
            var _pOwnerId = new NpgsqlParameter("@p_owner_id", SqlNullIfEmpty(pOwnerId, null));

            string sql = "SELECT * FROM public.web_smart_shelves_get(@p_library_id, @p_owner_id)";

            return Set<WebSmartShelvesGet_Result>().FromSqlRaw(sql, _pLibraryId,
                                        _pOwnerId).ToListAsync();
        }
        #endregion
        #region WebStationAliveMonitoringGet

        /// <summary>
        /// Monitoring query filtered by owner, station and a single date rather than a start/end
        /// pair.
        /// </summary>
        public List<WebStationAliveMonitoringGet_Result> WebStationAliveMonitoringGet(
            Guid? pOwnerid,
            Guid? pStationid,
            DateTime? pDate)
        {
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            // Only one DateTime is sent, so any day or period boundary around pDate is computed by
            // the function, not here.
            var _pDate = new NpgsqlParameter("@p_date", SqlNullIfEmpty(pDate, null));

            string sql = "SELECT * FROM public.web_station_alive_monitoring_get(@p_ownerid, @p_stationid, @p_date)";

            // Results are returned in the order the function produces them. This method applies no
            // sorting of its own.
            return Set<WebStationAliveMonitoringGet_Result>().FromSqlRaw(sql, _pOwnerid,
                                        _pStationid,
                                        _pDate).ToList();
        }

        /// <summary>
        /// Async twin of WebStationAliveMonitoringGet. Await it before reusing the context.
        /// </summary>
        public Task<List<WebStationAliveMonitoringGet_Result>> WebStationAliveMonitoringGetAsync(
            Guid? pOwnerid,
            Guid? pStationid,
            DateTime? pDate)
        {
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pDate = new NpgsqlParameter("@p_date", SqlNullIfEmpty(pDate, null));

            string sql = "SELECT * FROM public.web_station_alive_monitoring_get(@p_ownerid, @p_stationid, @p_date)";

            return Set<WebStationAliveMonitoringGet_Result>().FromSqlRaw(sql, _pOwnerid,
                                        _pStationid,
                                        _pDate).ToListAsync();
        }

        #endregion

        #region WebStationBannerModify

        /// <summary>
        /// Creates or changes a banner through one function call. The int result is the count
        /// ExecuteSqlRaw reports, not the banner id; a generated id comes back through the newId
        /// ref argument instead.
        /// </summary>
        public int WebStationBannerModify(
            int? pBannerid,
            string pBannername,
            DateTime? pPeriodfrom,
            DateTime? pPeriodto,
            int? pInterval,
            byte[] pImage,
            bool? pIsdeleted,
            bool? pIsenabled,
            int? pLoginid,
            int? pOpid, ref int? newId)
        {
            var _pBannerid = new NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
            var _pBannername = new NpgsqlParameter("@p_bannername", SqlNullIfEmpty(pBannername, null));
            var _pPeriodfrom = new NpgsqlParameter("@p_periodfrom", SqlNullIfEmpty(pPeriodfrom, null));
            var _pPeriodto = new NpgsqlParameter("@p_periodto", SqlNullIfEmpty(pPeriodto, null));
            var _pInterval = new NpgsqlParameter("@p_interval", SqlNullIfEmpty(pInterval, null));
            // The image is sent as a whole byte array in a single parameter, so the full image is
            // held in memory and sent with every call, including calls that change only other
            // fields.
            var _pImage = new NpgsqlParameter("@p_image", SqlNullIfEmpty(pImage, null));
            var _pIsdeleted = new NpgsqlParameter("@p_isdeleted", SqlNullIfEmpty(pIsdeleted, null));
            var _pIsenabled = new NpgsqlParameter("@p_isenabled", SqlNullIfEmpty(pIsenabled, null));
            var _pLoginid = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));
            var _pOpid = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            // newId is sent in and later read back, because the parameter is marked InputOutput.
            // Its starting value goes through SqlNullIfEmpty like the other arguments, and Size is
            // set to int.MaxValue.
            var _newId = new NpgsqlParameter
            {
                ParameterName = "@new_id",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = SqlNullIfEmpty(newId, null),
                Size = int.MaxValue
            };

            // @new_id is the eleventh and last function argument. Its position must match the
            // function's argument list, like the ten before it.
            string sql = "SELECT * FROM public.web_station_banner_modify(@p_bannerid, @p_bannername, @p_periodfrom, @p_periodto, @p_interval, @p_image, @p_isdeleted, @p_isenabled, @p_loginid, @p_opid, @new_id)";

            // ExecuteSqlRaw does not hand back any rows the SELECT produces; only the reported
            // count is kept in res.
            int res = Database.ExecuteSqlRaw(sql, _pBannerid,
                                        _pBannername,
                                        _pPeriodfrom,
                                        _pPeriodto,
                                        _pInterval,
                                        _pImage,
                                        _pIsdeleted,
                                        _pIsenabled,
                                        _pLoginid,
                                        _pOpid, _newId);
            // This must run after the command has executed, since the read-back value of _newId
            // exists only then. SqlRefResult copies it into the caller's newId.
            SqlRefResult(_newId, ref newId);

            return res;

        }

        #endregion
        #region WebStationBannersGet

        /// <summary>
        /// Lists banners for one owner. Passing a null owner id sends whatever SqlNullIfEmpty
        /// yields for null.
        /// </summary>
        public List<WebStationBannersGet_Result> WebStationBannersGet(
            Guid? pOwnerid)
        {
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            string sql = "SELECT * FROM public.web_station_banners_get(@p_ownerid)";

            // ToList executes immediately, so the returned list is a complete snapshot, detached
            // from any later query.
            return Set<WebStationBannersGet_Result>().FromSqlRaw(sql, _pOwnerid).ToList();
        }

        /// <summary>
        /// Async twin of WebStationBannersGet with the same single-parameter SQL.
        /// </summary>
        public Task<List<WebStationBannersGet_Result>> WebStationBannersGetAsync(
            Guid? pOwnerid)
        {
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            string sql = "SELECT * FROM public.web_station_banners_get(@p_ownerid)";

            return Set<WebStationBannersGet_Result>().FromSqlRaw(sql, _pOwnerid).ToListAsync();
        }

        #endregion

        #region WebStationModify

        /// <summary>
        /// Changes a station's name and library, keyed by pId. The return value is the
        /// ExecuteSqlRaw count, not any row or id the function returns.
        /// </summary>
        public int WebStationModify(
            Guid? pId,
            string pName,
            Guid? pLibraryid)
        {
            var _pId = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var _pName = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            // Written as SELECT * FROM, but run through ExecuteSqlRaw, so any result set the
            // function returns is not read by this method.
            string sql = "SELECT * FROM public.web_station_modify(@p_id, @p_name, @p_libraryid)";

            return Database.ExecuteSqlRaw(sql, _pId,
                                        _pName,
                                        _pLibraryid);
        }

        /// <summary>
        /// Async twin of WebStationModify. The Task&lt;int&gt; carries the same count as the
        /// synchronous form.
        /// </summary>
        public Task<int> WebStationModifyAsync(
            Guid? pId,
            string pName,
            Guid? pLibraryid)
        {
            var _pId = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var _pName = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            string sql = "SELECT * FROM public.web_station_modify(@p_id, @p_name, @p_libraryid)";

            return Database.ExecuteSqlRawAsync(sql, _pId,
                                        _pName,
                                        _pLibraryid);
        }

        #endregion
        #region WebStationMonitoringGet

        /// <summary>
        /// The widest query here: station, date window, search, sort, filter, sort direction and
        /// paging. The C# side gives pSortid, pFilterid and pSortdirection no meaning; they are
        /// integers passed through to the function.
        /// </summary>
        public List<WebStationMonitoringGet_Result> WebStationMonitoringGet(
            Guid? pStationid,
            DateTime? pDatestart,
            DateTime? pDateend,
            string pSearchstring,
            int? pSortid,
            int? pFilterid,
            int? pSortdirection,
            int? pRowsonpage,
            int? pRowsoffset)
        {
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pDatestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var _pDateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            var _pSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var _pSortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
            var _pFilterid = new NpgsqlParameter("@p_filterid", SqlNullIfEmpty(pFilterid, null));
            var _pSortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
            var _pRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var _pRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

            // Nine arguments, bound in the order station, start, end, search, sort id, filter id,
            // sort direction, page size, offset. Sort and filter come before paging, matching the
            // function's signature as called here.
            string sql = "SELECT * FROM public.web_station_monitoring_get(@p_stationid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_filterid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

            // The parameter list below repeats that order. A parameter with no placeholder in the
            // SQL, or a placeholder with no parameter, stops the command from binding.
            return Set<WebStationMonitoringGet_Result>().FromSqlRaw(sql, _pStationid,
                                        _pDatestart,
                                        _pDateend,
                                        _pSearchstring,
                                        _pSortid,
                                        _pFilterid,
                                        _pSortdirection,
                                        _pRowsonpage,
                                        _pRowsoffset).ToList();
        }

        /// <summary>
        /// Async twin of WebStationMonitoringGet; its nine-argument SQL must stay in step with the
        /// sync copy.
        /// </summary>
        public Task<List<WebStationMonitoringGet_Result>> WebStationMonitoringGetAsync(
            Guid? pStationid,
            DateTime? pDatestart,
            DateTime? pDateend,
            string pSearchstring,
            int? pSortid,
            int? pFilterid,
            int? pSortdirection,
            int? pRowsonpage,
            int? pRowsoffset)
        {
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pDatestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var _pDateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
            var _pSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var _pSortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
            var _pFilterid = new NpgsqlParameter("@p_filterid", SqlNullIfEmpty(pFilterid, null));
            var _pSortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
            var _pRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            var _pRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

            string sql = "SELECT * FROM public.web_station_monitoring_get(@p_stationid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_filterid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

            return Set<WebStationMonitoringGet_Result>().FromSqlRaw(sql, _pStationid,
                                        _pDatestart,
                                        _pDateend,
                                        _pSearchstring,
                                        _pSortid,
                                        _pFilterid,
                                        _pSortdirection,
                                        _pRowsonpage,
                                        _pRowsoffset).ToListAsync();
        }

        #endregion
        #region WebStationStatsGet

        /// <summary>
        /// Reads station statistics over a start/end range. Whether the end date is inclusive is
        /// decided by the function.
        /// </summary>
        public List<WebStationStatsGet_Result> WebStationStatsGet(
            Guid? pStationid,
            DateTime? pDatestart,
            DateTime? pDateend)
        {
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pDatestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var _pDateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));

            // Three placeholders, bound to station, start and end in that order.
            string sql = "SELECT * FROM public.web_station_stats_get(@p_stationid, @p_datestart, @p_dateend)";

            return Set<WebStationStatsGet_Result>().FromSqlRaw(sql, _pStationid,
                                        _pDatestart,
                                        _pDateend).ToList();
        }

        /// <summary>
        /// Async twin of WebStationStatsGet. Await it before the context is used again.
        /// </summary>
        public Task<List<WebStationStatsGet_Result>> WebStationStatsGetAsync(
            Guid? pStationid,
            DateTime? pDatestart,
            DateTime? pDateend)
        {
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pDatestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var _pDateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));

            string sql = "SELECT * FROM public.web_station_stats_get(@p_stationid, @p_datestart, @p_dateend)";

            return Set<WebStationStatsGet_Result>().FromSqlRaw(sql, _pStationid,
                                        _pDatestart,
                                        _pDateend).ToListAsync();
        }
        #endregion
        #region WebStationToBannerAttach

        /// <summary>
        /// Links a banner to a station for an owner. Here pOpid is a bool? and reaches the function
        /// as a boolean, unlike the int? pOpid taken by WebStationBannerModify.
        /// </summary>
        public int WebStationToBannerAttach(
            int? pBannerid,
            Guid? pStationid,
            Guid? pOwnerid,
            bool? pOpid)
        {
            var _pBannerid = new NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var _pOpid = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));

            // The function's output rows are not read, since the call goes through ExecuteSqlRaw.
            // Callers get only the reported count.
            string sql = "SELECT * FROM public.web_station_to_banner_attach(@p_bannerid, @p_stationid, @p_ownerid, @p_opid)";

            return Database.ExecuteSqlRaw(sql, _pBannerid,
                                        _pStationid,
                                        _pOwnerid,
                                        _pOpid);
        }

        /// <summary>
        /// Async twin of WebStationToBannerAttach. It returns the count task without awaiting it.
        /// </summary>
        public Task<int> WebStationToBannerAttachAsync(
            int? pBannerid,
            Guid? pStationid,
            Guid? pOwnerid,
            bool? pOpid)
        {
            var _pBannerid = new NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var _pOpid = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));

            string sql = "SELECT * FROM public.web_station_to_banner_attach(@p_bannerid, @p_stationid, @p_ownerid, @p_opid)";

            return Database.ExecuteSqlRawAsync(sql, _pBannerid,
                                        _pStationid,
                                        _pOwnerid,
                                        _pOpid);
        }

        #endregion
        #region WebStationsByBannerIdGet

        /// <summary>
        /// Lists stations tied to one banner, filtered by owner. The banner id is an int? while
        /// station and owner ids are Guids, matching the banner methods above.
        /// </summary>
        public List<WebStationsByBannerIdGet_Result> WebStationsByBannerIdGet(
            int? pBannerid,
            Guid? pOwnerid)
        {
            var _pBannerid = new NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // Both placeholders bind by name to the two parameters. The function's output columns
            // must match WebStationsByBannerIdGet_Result for SELECT * to materialize.
            string sql = "SELECT * FROM public.web_stations_by_banner_id_get(@p_bannerid, @p_ownerid)";

            return Set<WebStationsByBannerIdGet_Result>().FromSqlRaw(sql, _pBannerid,
                                        _pOwnerid).ToList();
        }

        #endregion
    }
}
