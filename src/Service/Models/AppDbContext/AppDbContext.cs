/*
 * Exposes PostgreSQL functions in the public schema as methods on the EF Core context. Each method
 * builds named Npgsql parameters, places matching placeholders in a fixed "SELECT * FROM
 * function(...)" text and runs it. One method runs a function through ExecuteSqlRawAsync and
 * discards its rows. The others map rows onto result types through Set<T>().FromSqlRaw and load
 * them with ToList or ToListAsync. The reads come in synchronous and asynchronous pairs that send
 * identical SQL and parameters, and every argument is bound through SqlNullIfEmpty with a null
 * second argument rather than spliced into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Calls gate_service_online_set only for its effect: ExecuteSqlRawAsync does not read back the
    /// rows the SELECT produces, so the returned int is the provider's affected-row figure, not a
    /// value computed by the function. The task must be awaited before the same context starts
    /// another operation, because a DbContext runs one operation at a time.
    /// </summary>
    public Task<int> GateServiceOnlineSetAsync(int? pTypeid, Guid? pLibraryid, string pVersion)
        {
            // Parameter names carry the same @ prefix as the placeholders in the SQL below and are
            // matched by name, so renaming only one side leaves a placeholder unbound and the call
            // fails.
            var pTypeidParam = new Npgsql.NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pVersionParam = new Npgsql.NpgsqlParameter("@p_version", SqlNullIfEmpty(pVersion, null));

            // The interpolated string has no holes, so the text is constant. The placeholder order
            // fixes which positional function argument each value fills: type id first, library id
            // second, version third.
            var sqlQuery = $"SELECT * FROM public.gate_service_online_set(@p_typeid, @p_libraryid, @p_version)";

            // Parameters are listed in placeholder order for readability, though binding goes by
            // parameter name.
            return Database.ExecuteSqlRawAsync(sqlQuery, pTypeidParam, pLibraryidParam, pVersionParam);
        }

        /// <summary>
        /// Synchronous read of info_acs_advanced_stat_get for one owner; ToList blocks the calling
        /// thread until every row has been read and mapped.
        /// </summary>
        public List<InfoAcsAdvancedStatGet_Result> InfoAcsAdvancedStatGet(Guid? pOwnerid)
        {
            // A new parameter object is created on every call, so repeated or concurrent calls
            // never share one.
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_acs_advanced_stat_get(@p_ownerid)";
            // Set<T>() requires InfoAcsAdvancedStatGet_Result to be part of the model, and
            // FromSqlRaw maps result columns to its properties by column name, so a renamed or
            // dropped output column makes this query fail at runtime. Nothing is composed after
            // FromSqlRaw, so the SQL is sent as written.
            return this.Set<InfoAcsAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous twin of the method above with the same SQL and parameter; ToListAsync reads
        /// rows without blocking the thread.
        /// </summary>
        public async Task<List<InfoAcsAdvancedStatGet_Result>> InfoAcsAdvancedStatGetAsync(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_acs_advanced_stat_get(@p_ownerid)";
            return await this.Set<InfoAcsAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Reads info_acs_get rows filtered by date range, library and owner. For example,
        /// InfoAcsGet(from, to, null, ownerId) still sends all four parameters; the library slot
        /// gets whatever SqlNullIfEmpty yields for null, and how the function treats that is
        /// decided in the database.
        /// </summary>
        public List<InfoAcsGet_Result> InfoAcsGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // The placeholders follow the function's positional signature: date from, date to,
            // library id, owner id. Swapping the two date placeholders would silently swap the
            // range bounds, because both have the same type and nothing would fail.
            var sqlQuery = $"SELECT * FROM public.info_acs_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            // The result type must expose properties matching the output columns of info_acs_get.
            return this.Set<InfoAcsGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous form of InfoAcsGet with identical parameters and SQL; any change to one
        /// must be mirrored in the other, or the two will return different results for the same
        /// input.
        /// </summary>
        public async Task<List<InfoAcsGet_Result>> InfoAcsGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_acs_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return await this.Set<InfoAcsGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Per-owner statistics from info_desktop_devices_advanced_stat_get. Only the owner id is
        /// sent, so the advanced-stat reads take no date or library filter, unlike the list reads.
        /// </summary>
        public List<InfoDesktopDevicesAdvancedStatGet_Result> InfoDesktopDevicesAdvancedStatGet(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_desktop_devices_advanced_stat_get(@p_ownerid)";
            // Returns an empty list, not null, when the function yields no rows, since ToList
            // always builds a list.
            return this.Set<InfoDesktopDevicesAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous twin; the task must complete before the context is used again.
        /// </summary>
        public async Task<List<InfoDesktopDevicesAdvancedStatGet_Result>> InfoDesktopDevicesAdvancedStatGetAsync(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_desktop_devices_advanced_stat_get(@p_ownerid)";
            return await this.Set<InfoDesktopDevicesAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Same four-argument shape as InfoAcsGet, aimed at info_desktop_devices_get. The
        /// parameter-building lines are repeated in every list read, so a change in how values are
        /// prepared must be made in each method and in its async twin.
        /// </summary>
        public List<InfoDesktopDevicesGet_Result> InfoDesktopDevicesGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // The public. prefix pins the schema, so the session's search_path does not change
            // which function runs.
            var sqlQuery = $"SELECT * FROM public.info_desktop_devices_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return this.Set<InfoDesktopDevicesGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToList();
        }

        /// <summary>
        /// Awaiting ToListAsync loads the whole result into memory before returning, so a wide date
        /// range yields a correspondingly large list.
        /// </summary>
        public async Task<List<InfoDesktopDevicesGet_Result>> InfoDesktopDevicesGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_desktop_devices_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return await this.Set<InfoDesktopDevicesGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Owner-only statistics from info_eas_systems_advanced_stat_get, mapped onto
        /// InfoEasSystemsAdvancedStatGet_Result.
        /// </summary>
        public List<InfoEasSystemsAdvancedStatGet_Result> InfoEasSystemsAdvancedStatGet(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_eas_systems_advanced_stat_get(@p_ownerid)";
            return this.Set<InfoEasSystemsAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous twin with the same single owner parameter.
        /// </summary>
        public async Task<List<InfoEasSystemsAdvancedStatGet_Result>> InfoEasSystemsAdvancedStatGetAsync(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_eas_systems_advanced_stat_get(@p_ownerid)";
            return await this.Set<InfoEasSystemsAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// EAS systems list for the given range, library and owner. The synchronous call holds the
        /// thread for the whole database round trip.
        /// </summary>
        public List<InfoEasSystemsGet_Result> InfoEasSystemsGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // The argument order matches the other list functions: dates first, then library, then
            // owner.
            var sqlQuery = $"SELECT * FROM public.info_eas_systems_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return this.Set<InfoEasSystemsGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous form; parameters are built before the await, so they exist before any I/O
        /// starts.
        /// </summary>
        public async Task<List<InfoEasSystemsGet_Result>> InfoEasSystemsGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_eas_systems_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return await this.Set<InfoEasSystemsGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// The equipment list takes no dates, so its function has only two positional arguments:
        /// library id first, owner id second.
        /// </summary>
        public List<InfoEquipmentGet_Result> InfoEquipmentGet(Guid? pLibraryid, Guid? pOwnerid)
        {
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // Passing the owner id first here would bind it to the library slot, because
            // placeholder position, not name, decides which function argument receives it.
            var sqlQuery = $"SELECT * FROM public.info_equipment_get(@p_libraryid, @p_ownerid)";
            return this.Set<InfoEquipmentGet_Result>().FromSqlRaw(sqlQuery, pLibraryidParam,pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous twin of InfoEquipmentGet with the same two parameters.
        /// </summary>
        public async Task<List<InfoEquipmentGet_Result>> InfoEquipmentGetAsync(Guid? pLibraryid, Guid? pOwnerid)
        {
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_equipment_get(@p_libraryid, @p_ownerid)";
            return await this.Set<InfoEquipmentGet_Result>().FromSqlRaw(sqlQuery, pLibraryidParam,pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Owner-only statistics from info_safekeepers_advanced_stat_get.
        /// </summary>
        public List<InfoSafekeepersAdvancedStatGet_Result> InfoSafekeepersAdvancedStatGet(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_safekeepers_advanced_stat_get(@p_ownerid)";
            return this.Set<InfoSafekeepersAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous twin; the result list is empty when no rows match.
        /// </summary>
        public async Task<List<InfoSafekeepersAdvancedStatGet_Result>> InfoSafekeepersAdvancedStatGetAsync(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_safekeepers_advanced_stat_get(@p_ownerid)";
            return await this.Set<InfoSafekeepersAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Safekeepers list for a date range, library and owner, with the same four-parameter
        /// layout as the other list reads.
        /// </summary>
        public List<InfoSafekeepersGet_Result> InfoSafekeepersGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // If the function's output columns change, InfoSafekeepersGet_Result must change with
            // them, or column-to-property mapping fails at runtime.
            var sqlQuery = $"SELECT * FROM public.info_safekeepers_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return this.Set<InfoSafekeepersGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous form with identical SQL and parameters.
        /// </summary>
        public async Task<List<InfoSafekeepersGet_Result>> InfoSafekeepersGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_safekeepers_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return await this.Set<InfoSafekeepersGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Owner-only statistics from info_smartshelves_advanced_stat_get.
        /// </summary>
        public List<InfoSmartshelvesAdvancedStatGet_Result> InfoSmartshelvesAdvancedStatGet(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_smartshelves_advanced_stat_get(@p_ownerid)";
            return this.Set<InfoSmartshelvesAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous twin of the smart-shelves statistics read.
        /// </summary>
        public async Task<List<InfoSmartshelvesAdvancedStatGet_Result>> InfoSmartshelvesAdvancedStatGetAsync(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_smartshelves_advanced_stat_get(@p_ownerid)";
            return await this.Set<InfoSmartshelvesAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Smart-shelves list filtered by date range, library and owner.
        /// </summary>
        public List<InfoSmartshelvesGet_Result> InfoSmartshelvesGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // Parameter names are shared across functions, so the same four placeholders serve
            // every list read; only the function name differs.
            var sqlQuery = $"SELECT * FROM public.info_smartshelves_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return this.Set<InfoSmartshelvesGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous form; nothing is tracked or cached between calls beyond what the context
        /// itself does.
        /// </summary>
        public async Task<List<InfoSmartshelvesGet_Result>> InfoSmartshelvesGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_smartshelves_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return await this.Set<InfoSmartshelvesGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Owner-only statistics from info_stations_advanced_stat_get.
        /// </summary>
        public List<InfoStationsAdvancedStatGet_Result> InfoStationsAdvancedStatGet(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_stations_advanced_stat_get(@p_ownerid)";
            return this.Set<InfoStationsAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous twin of the station statistics read.
        /// </summary>
        public async Task<List<InfoStationsAdvancedStatGet_Result>> InfoStationsAdvancedStatGetAsync(Guid? pOwnerid)
        {
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_stations_advanced_stat_get(@p_ownerid)";
            return await this.Set<InfoStationsAdvancedStatGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Stations list for the given date range, library and owner.
        /// </summary>
        public List<InfoStationsGet_Result> InfoStationsGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_stations_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            return this.Set<InfoStationsGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToList();
        }

        /// <summary>
        /// Asynchronous form of InfoStationsGet.
        /// </summary>
        public async Task<List<InfoStationsGet_Result>> InfoStationsGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParam = new Npgsql.NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParam = new Npgsql.NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sqlQuery = $"SELECT * FROM public.info_stations_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
            // Like every read here, the query runs only when ToListAsync enumerates it; FromSqlRaw
            // alone sends nothing to the database.
            return await this.Set<InfoStationsGet_Result>().FromSqlRaw(sqlQuery, pDatefromParam,pDatetoParam,pLibraryidParam,pOwneridParam).ToListAsync();
        }
}
