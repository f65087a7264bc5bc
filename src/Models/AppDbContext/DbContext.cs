/*
 * Exposes PostgreSQL functions in the public schema as typed C# calls on the application's EF Core
 * context. Each method wraps its arguments in named NpgsqlParameter objects and builds a "SELECT *
 * FROM function(...)" string whose placeholders match those names. Read calls pass both to
 * Set<T>().FromSqlRaw, which maps the returned rows onto a result type, and materialize them with
 * ToList or ToListAsync. The station modify and reader photo delete calls go through
 * Database.ExecuteSqlRaw instead and return only the provider's affected-row count. Every function
 * except the last history read comes as a blocking and a Task-returning pair that build identical
 * SQL.
 */
namespace Service.Models.AppDbContext
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Npgsql;

    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Runs the station data function for one station and date and returns every row it yields,
        /// already materialized, because ToList executes the query before the method returns.
        /// </summary>
        public List<LasMonStationDataGet_Result> LasMonStationDataGet(Guid? pStationid, DateTime? pSelecteddate)
        {
            // Each argument is first passed through SqlNullIfEmpty with a null fallback and the
            // result becomes the parameter value; the parameter name must match the placeholder in
            // the SQL text exactly, or the command fails when it is executed.
            var pStationidParam = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var pSelecteddateParam = new NpgsqlParameter("@p_selecteddate", SqlNullIfEmpty(pSelecteddate, null));

            // Arguments are positional in the PostgreSQL call, so the placeholder order here must
            // follow the function's declared parameter order; swapping two placeholders of the
            // same type, such as two dates, would run without error but produce different results.
            var sqlCmdText = "SELECT * FROM public.las_mon_station_data_get(@p_stationid, @p_selecteddate)";

            // Set<T> only works when LasMonStationDataGet_Result is part of this context's model,
            // and EF Core matches result columns to its mapped properties by name, so a column
            // renamed in the database function surfaces here as a runtime error.
            return this.Set<LasMonStationDataGet_Result>()
                .FromSqlRaw(sqlCmdText, pStationidParam, pSelecteddateParam)
                .ToList();
        }
        /// <summary>
        /// Returns the ToListAsync task directly without awaiting it. The parameters are built
        /// synchronously before the query starts, and no cancellation token is passed. As with any
        /// EF Core context, another call on the same instance must not start until this task
        /// completes.
        /// </summary>
        public Task<List<LasMonStationDataGet_Result>> LasMonStationDataGetAsync(Guid? pStationid, DateTime? pSelecteddate)
        {
            var pStationidParam = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var pSelecteddateParam = new NpgsqlParameter("@p_selecteddate", SqlNullIfEmpty(pSelecteddate, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_station_data_get(@p_stationid, @p_selecteddate)";

            // Values travel as bound parameters rather than being spliced into the SQL text, so
            // string or date contents cannot change the statement that is run.
            return this.Set<LasMonStationDataGet_Result>()
                .FromSqlRaw(sqlCmdText, pStationidParam, pSelecteddateParam)
                .ToListAsync();
        }
        /// <summary>
        /// Calls the per-station event statistics function over a start/finish date range. The two
        /// dates are separate positional arguments, so datestart must stay second and datefinish
        /// third in the SQL text below.
        /// </summary>
        public List<LasMonStationEventStatsGet_Result> LasMonStationEventStatsGet(Guid? pStationid, DateTime? pDatestart, DateTime? pDatefinish)
        {
            var pStationidParam = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var pDatefinishParam = new NpgsqlParameter("@p_datefinish", SqlNullIfEmpty(pDatefinish, null));

            // The placeholder list mirrors the three parameters built above; adding an argument to
            // the database function means adding both a parameter object and a placeholder in the
            // matching position.
            var sqlCmdText = "SELECT * FROM public.las_mon_station_event_stats_get(@p_stationid, @p_datestart, @p_datefinish)";

            return this.Set<LasMonStationEventStatsGet_Result>()
                .FromSqlRaw(sqlCmdText, pStationidParam, pDatestartParam, pDatefinishParam)
                .ToList();
        }
        /// <summary>
        /// Task-returning twin of LasMonStationEventStatsGet with the same SQL and parameters; keep
        /// the two in step when either changes.
        /// </summary>
        public Task<List<LasMonStationEventStatsGet_Result>> LasMonStationEventStatsGetAsync(Guid? pStationid, DateTime? pDatestart, DateTime? pDatefinish)
        {
            var pStationidParam = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
            var pDatefinishParam = new NpgsqlParameter("@p_datefinish", SqlNullIfEmpty(pDatefinish, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_station_event_stats_get(@p_stationid, @p_datestart, @p_datefinish)";

            return this.Set<LasMonStationEventStatsGet_Result>()
                .FromSqlRaw(sqlCmdText, pStationidParam, pDatestartParam, pDatefinishParam)
                .ToListAsync();
        }
        /// <summary>
        /// Creates or updates a station through the modify function, but returns only what
        /// ExecuteSqlRaw reports as the affected-row count. Any rows or value the function itself
        /// returns are not read back to the caller.
        /// </summary>
        public int LasMonStationModify(Guid? pId, string pName, Guid? pLibraryid)
        {
            var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_station_modify(@p_id, @p_name, @p_libraryid)";

            // ExecuteSqlRaw sends the statement directly and bypasses the change tracker, so
            // entities already loaded in this context are not refreshed by whatever the function
            // changes.
            return Database.ExecuteSqlRaw(sqlCmdText, pIdParam, pNameParam, pLibraryidParam);
        }
        /// <summary>
        /// Asynchronous form of LasMonStationModify. The returned task yields the same affected-row
        /// count rather than any output of the function.
        /// </summary>
        public Task<int> LasMonStationModifyAsync(Guid? pId, string pName, Guid? pLibraryid)
        {
            var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_station_modify(@p_id, @p_name, @p_libraryid)";

            return Database.ExecuteSqlRawAsync(sqlCmdText, pIdParam, pNameParam, pLibraryidParam);
        }
        /// <summary>
        /// Reads station event history for a date window, narrowed by owner and library. All four
        /// arguments are nullable, and the date range stays the first two positional arguments.
        /// </summary>
        public List<LasMonStationsEventsHistoryGet_Result> LasMonStationsEventsHistoryGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pOwnerid, Guid? pLibraryid)
        {
            var pDatefromParam = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            // The argument order (dates first, then owner, then library) is shared with the
            // vending history query further down; the two differ only in function name and result
            // type.
            var sqlCmdText = "SELECT * FROM public.las_mon_stations_events_history_get(@p_datefrom, @p_dateto, @p_ownerid, @p_libraryid)";

            return this.Set<LasMonStationsEventsHistoryGet_Result>()
                .FromSqlRaw(sqlCmdText, pDatefromParam, pDatetoParam, pOwneridParam, pLibraryidParam)
                .ToList();
        }
        /// <summary>
        /// Asynchronous twin of LasMonStationsEventsHistoryGet; its SQL text is identical so both
        /// return the same rows for the same inputs.
        /// </summary>
        public Task<List<LasMonStationsEventsHistoryGet_Result>> LasMonStationsEventsHistoryGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pOwnerid, Guid? pLibraryid)
        {
            var pDatefromParam = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_stations_events_history_get(@p_datefrom, @p_dateto, @p_ownerid, @p_libraryid)";

            return this.Set<LasMonStationsEventsHistoryGet_Result>()
                .FromSqlRaw(sqlCmdText, pDatefromParam, pDatetoParam, pOwneridParam, pLibraryidParam)
                .ToListAsync();
        }
        public List<LasMonStationsForBannersGet_Result> LasMonStationsForBannersGet(int? pBannerid, Guid? pOwnerid)
        {
            var pBanneridParam = new NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_stations_for_banners_get(@p_bannerid, @p_ownerid)";

            return this.Set<LasMonStationsForBannersGet_Result>()
                .FromSqlRaw(sqlCmdText, pBanneridParam, pOwneridParam)
                .ToList();
        }
        /// <summary>
        /// Asynchronous twin of LasMonStationsForBannersGet with the same two parameters in the
        /// same order.
        /// </summary>
        public Task<List<LasMonStationsForBannersGet_Result>> LasMonStationsForBannersGetAsync(int? pBannerid, Guid? pOwnerid)
        {
            var pBanneridParam = new NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_stations_for_banners_get(@p_bannerid, @p_ownerid)";

            return this.Set<LasMonStationsForBannersGet_Result>()
                .FromSqlRaw(sqlCmdText, pBanneridParam, pOwneridParam)
                .ToListAsync();
        }
        /// <summary>
        /// Lists stations for one owner through a single-argument function; the result type must
        /// expose every property EF Core maps for LasMonStationsGet_Result among the returned
        /// columns.
        /// </summary>
        public List<LasMonStationsGet_Result> LasMonStationsGet(Guid? pOwnerid)
        {
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_stations_get(@p_ownerid)";

            return this.Set<LasMonStationsGet_Result>()
                .FromSqlRaw(sqlCmdText, pOwneridParam)
                .ToList();
        }
        /// <summary>
        /// Asynchronous form of LasMonStationsGet; the whole result list is buffered in memory
        /// before the task completes.
        /// </summary>
        public Task<List<LasMonStationsGet_Result>> LasMonStationsGetAsync(Guid? pOwnerid)
        {
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_stations_get(@p_ownerid)";

            return this.Set<LasMonStationsGet_Result>()
                .FromSqlRaw(sqlCmdText, pOwneridParam)
                .ToListAsync();
        }
        /// <summary>
        /// Reads vending event history using the same four-argument shape as the station history
        /// query, mapping the rows to LasMonVendingsEventsHistoryGet_Result instead.
        /// </summary>
        public List<LasMonVendingsEventsHistoryGet_Result> LasMonVendingsEventsHistoryGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pOwnerid, Guid? pLibraryid)
        {
            var pDatefromParam = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_vendings_events_history_get(@p_datefrom, @p_dateto, @p_ownerid, @p_libraryid)";

            return this.Set<LasMonVendingsEventsHistoryGet_Result>()
                .FromSqlRaw(sqlCmdText, pDatefromParam, pDatetoParam, pOwneridParam, pLibraryidParam)
                .ToList();
        }
        /// <summary>
        /// Asynchronous twin of LasMonVendingsEventsHistoryGet; changes to the date or filter
        /// arguments must be made in both.
        /// </summary>
        public Task<List<LasMonVendingsEventsHistoryGet_Result>> LasMonVendingsEventsHistoryGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pOwnerid, Guid? pLibraryid)
        {
            var pDatefromParam = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var sqlCmdText = "SELECT * FROM public.las_mon_vendings_events_history_get(@p_datefrom, @p_dateto, @p_ownerid, @p_libraryid)";

            return this.Set<LasMonVendingsEventsHistoryGet_Result>()
                .FromSqlRaw(sqlCmdText, pDatefromParam, pDatetoParam, pOwneridParam, pLibraryidParam)
                .ToListAsync();
        }
        /// <summary>
        /// Looks up reader information by numeric id, by RFID code or by owner; the three values
        /// are all handed to the database function, which decides how they combine.
        /// </summary>
        public List<LasRdrReaderInfoGet_Result> LasRdrReaderInfoGet(int? pId, string pRfidcode, Guid? pOwnerid)
        {
            var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            // The string argument goes through the same SqlNullIfEmpty call as the nullable value
            // types, so strings and Guids share one path to the parameter value.
            var pRfidcodeParam = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_rdr_reader_info_get(@p_id, @p_rfidcode, @p_ownerid)";

            return this.Set<LasRdrReaderInfoGet_Result>()
                .FromSqlRaw(sqlCmdText, pIdParam, pRfidcodeParam, pOwneridParam)
                .ToList();
        }
        /// <summary>
        /// Asynchronous twin of LasRdrReaderInfoGet with identical parameters and SQL.
        /// </summary>
        public Task<List<LasRdrReaderInfoGet_Result>> LasRdrReaderInfoGetAsync(int? pId, string pRfidcode, Guid? pOwnerid)
        {
            var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var pRfidcodeParam = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_rdr_reader_info_get(@p_id, @p_rfidcode, @p_ownerid)";

            return this.Set<LasRdrReaderInfoGet_Result>()
                .FromSqlRaw(sqlCmdText, pIdParam, pRfidcodeParam, pOwneridParam)
                .ToListAsync();
        }
        /// <summary>
        /// Same lookup arguments as LasRdrReaderInfoGet but a different database function and
        /// result type, so the two result classes must each match their own function's columns.
        /// </summary>
        public List<LasRdrReaderInfoWithoutPhotoGet_Result> LasRdrReaderInfoWithoutPhotoGet(int? pId, string pRfidcode, Guid? pOwnerid)
        {
            var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var pRfidcodeParam = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_rdr_reader_info_without_photo_get(@p_id, @p_rfidcode, @p_ownerid)";

            return this.Set<LasRdrReaderInfoWithoutPhotoGet_Result>()
                .FromSqlRaw(sqlCmdText, pIdParam, pRfidcodeParam, pOwneridParam)
                .ToList();
        }
        /// <summary>
        /// Asynchronous twin of LasRdrReaderInfoWithoutPhotoGet.
        /// </summary>
        public Task<List<LasRdrReaderInfoWithoutPhotoGet_Result>> LasRdrReaderInfoWithoutPhotoGetAsync(int? pId, string pRfidcode, Guid? pOwnerid)
        {
            var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var pRfidcodeParam = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_rdr_reader_info_without_photo_get(@p_id, @p_rfidcode, @p_ownerid)";

            return this.Set<LasRdrReaderInfoWithoutPhotoGet_Result>()
                .FromSqlRaw(sqlCmdText, pIdParam, pRfidcodeParam, pOwneridParam)
                .ToListAsync();
        }
        /// <summary>
        /// Unlike the station modify call, this modify function is read through FromSqlRaw, so the
        /// rows it returns reach the caller as LasRdrReaderModify_Result objects.
        /// </summary>
        public List<LasRdrReaderModify_Result> LasRdrReaderModify(int? pOpid, int? pReaderid, string pName, string pAbiscode, string pRfidcode, string pSerialnumber, string pEmail, Guid? pOwnerid)
        {
            // The operation id comes first; together with the reader id it is passed straight
            // through, and the function interprets them.
            var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
            var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            var pAbiscodeParam = new NpgsqlParameter("@p_abiscode", SqlNullIfEmpty(pAbiscode, null));
            var pRfidcodeParam = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode, null));
            var pSerialnumberParam = new NpgsqlParameter("@p_serialnumber", SqlNullIfEmpty(pSerialnumber, null));
            var pEmailParam = new NpgsqlParameter("@p_email", SqlNullIfEmpty(pEmail, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // Eight positional arguments: several of them are text values next to each other, so a
            // misordered placeholder here would silently store one field in another's column
            // rather than raise an error.
            var sqlCmdText = "SELECT * FROM public.las_rdr_reader_modify(@p_opid, @p_readerid, @p_name, @p_abiscode, @p_rfidcode, @p_serialnumber, @p_email, @p_ownerid)";

            // The statement is only executed when ToList runs, so any database-side change happens
            // at that point.
            return this.Set<LasRdrReaderModify_Result>()
                .FromSqlRaw(sqlCmdText, pOpidParam, pReaderidParam, pNameParam, pAbiscodeParam, pRfidcodeParam, pSerialnumberParam, pEmailParam, pOwneridParam)
                .ToList();
        }
        /// <summary>
        /// Asynchronous twin of LasRdrReaderModify; the change in the database happens when the
        /// returned task runs the query, not when the method returns.
        /// </summary>
        public Task<List<LasRdrReaderModify_Result>> LasRdrReaderModifyAsync(int? pOpid, int? pReaderid, string pName, string pAbiscode, string pRfidcode, string pSerialnumber, string pEmail, Guid? pOwnerid)
        {
            var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
            var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            var pAbiscodeParam = new NpgsqlParameter("@p_abiscode", SqlNullIfEmpty(pAbiscode, null));
            var pRfidcodeParam = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode, null));
            var pSerialnumberParam = new NpgsqlParameter("@p_serialnumber", SqlNullIfEmpty(pSerialnumber, null));
            var pEmailParam = new NpgsqlParameter("@p_email", SqlNullIfEmpty(pEmail, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_rdr_reader_modify(@p_opid, @p_readerid, @p_name, @p_abiscode, @p_rfidcode, @p_serialnumber, @p_email, @p_ownerid)";

            return this.Set<LasRdrReaderModify_Result>()
                .FromSqlRaw(sqlCmdText, pOpidParam, pReaderidParam, pNameParam, pAbiscodeParam, pRfidcodeParam, pSerialnumberParam, pEmailParam, pOwneridParam)
                .ToListAsync();
        }
        /// <summary>
        /// Removes a reader's photo through the photo delete function and returns the affected-row
        /// count reported by ExecuteSqlRaw, not any value from the function.
        /// </summary>
        public int LasRdrReaderPhotoDelete(int? pReaderid)
        {
            var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));

            var sqlCmdText = "SELECT * FROM public.las_rdr_reader_photo_delete(@p_readerid)";

            // Runs outside the change tracker, so a previously loaded reader result in this
            // context keeps whatever photo data it already held.
            return Database.ExecuteSqlRaw(sqlCmdText, pReaderidParam);
        }
        /// <summary>
        /// Asynchronous form of LasRdrReaderPhotoDelete with the same single parameter.
        /// </summary>
        public Task<int> LasRdrReaderPhotoDeleteAsync(int? pReaderid)
        {
            var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));

            var sqlCmdText = "SELECT * FROM public.las_rdr_reader_photo_delete(@p_readerid)";

            return Database.ExecuteSqlRawAsync(sqlCmdText, pReaderidParam);
        }
        /// <summary>
        /// Lists readers for one owner.
        /// </summary>
        public List<LasRdrReadersGet_Result> LasRdrReadersGet(Guid? pOwnerid)
        {
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_rdr_readers_get(@p_ownerid)";

            return this.Set<LasRdrReadersGet_Result>()
                .FromSqlRaw(sqlCmdText, pOwneridParam)
                .ToList();
        }
        /// <summary>
        /// Asynchronous twin of LasRdrReadersGet.
        /// </summary>
        public Task<List<LasRdrReadersGet_Result>> LasRdrReadersGetAsync(Guid? pOwnerid)
        {
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_rdr_readers_get(@p_ownerid)";

            return this.Set<LasRdrReadersGet_Result>()
                .FromSqlRaw(sqlCmdText, pOwneridParam)
                .ToListAsync();
        }
        /// <summary>
        /// Reads role types through a function with no arguments, so FromSqlRaw receives only the
        /// SQL text and nothing is bound.
        /// </summary>
        public List<LasRoleTypesGet_Result> LasRoleTypesGet()
        {
            var sqlCmdText = "SELECT * FROM public.las_role_types_get()";

            // With no parameters the SQL text is fixed, so a change to the function's name or
            // schema must be made in this string and in its async twin.
            return this.Set<LasRoleTypesGet_Result>()
                .FromSqlRaw(sqlCmdText)
                .ToList();
        }
        /// <summary>
        /// Asynchronous twin of LasRoleTypesGet.
        /// </summary>
        public Task<List<LasRoleTypesGet_Result>> LasRoleTypesGetAsync()
        {
            var sqlCmdText = "SELECT * FROM public.las_role_types_get()";

            return this.Set<LasRoleTypesGet_Result>()
                .FromSqlRaw(sqlCmdText)
                .ToListAsync();
        }
        /// <summary>
        /// Reads history for a date window and owner. This is the one function here without a
        /// Task-returning twin, so async callers have only this blocking form.
        /// </summary>
        public List<LasSkHistoryGet_Result> LasSkHistoryGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pOwnerid)
        {
            var pDatefromParam = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlCmdText = "SELECT * FROM public.las_sk_history_get(@p_datefrom, @p_dateto, @p_ownerid)";

            // ToList buffers every row of the window in memory before returning, so a wide date
            // range returns a correspondingly large list.
            return this.Set<LasSkHistoryGet_Result>()
                .FromSqlRaw(sqlCmdText, pDatefromParam, pDatetoParam, pOwneridParam)
                .ToList();
        }
    }
}
