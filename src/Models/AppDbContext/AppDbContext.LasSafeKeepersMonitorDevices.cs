/*
 * Exposes PostgreSQL functions in the public schema as typed methods on the EF Core context. Each
 * function gets a blocking method and an async twin. Every method builds one named Npgsql
 * parameter per argument, with each value first passed through SqlNullIfEmpty with a null second
 * argument, and then calls the function positionally inside a SELECT. Read-style calls go through
 * Set<T>().FromSqlRaw and become a list of a result type that must be part of the model. The other
 * calls go through Database.ExecuteSqlRaw, which reports a row count rather than anything the
 * function returns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Service.Models;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Rows are materialised as LasSkSafeKeepersGet_Result entities. EF matches result columns to
    /// mapped properties by name, so the function's output must supply every mapped property or
    /// materialisation fails. ToList runs the query immediately and returns an empty list, not
    /// null, when the function yields no rows.
    /// </summary>
    public List<LasSkSafeKeepersGet_Result> LasSkSafeKeepersGet(Guid? pOwnerid)
    {
        // The parameter name, without its @ prefix, must match the placeholder in the SQL text.
        // Npgsql binds by name, so renaming only one side leaves the placeholder unbound and the
        // command fails.
        var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        // The function receives its arguments positionally. The order of placeholders in this
        // string, not the order of objects handed to FromSqlRaw, must follow the function's
        // signature.
        var sql = "SELECT * FROM public.las_sk_safe_keepers_get(@p_ownerid)";

        // Set<T> fails when the result type is not registered in the model, so any new result type
        // needs a model entry before a method like this can work.
        return this.Set<LasSkSafeKeepersGet_Result>()
            .FromSqlRaw(sql, pOwneridParam)
            .ToList();
    }

    /// <summary>
    /// Uses the same SQL and mapping as the blocking version. The task is returned unawaited, so
    /// the caller must await it before starting another operation on this context, because an EF
    /// Core context does not allow concurrent operations.
    /// </summary>
    public Task<List<LasSkSafeKeepersGet_Result>> LasSkSafeKeepersGetAsync(Guid? pOwnerid)
    {
        var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = "SELECT * FROM public.las_sk_safe_keepers_get(@p_ownerid)";

        return this.Set<LasSkSafeKeepersGet_Result>()
            .FromSqlRaw(sql, pOwneridParam)
            .ToListAsync();
    }

    /// <summary>
    /// Has the same shape as the owner lookup but is keyed by an int? instead of a Guid?. No
    /// NpgsqlDbType is set, so Npgsql infers the database type from whatever value SqlNullIfEmpty
    /// hands back.
    /// </summary>
    public List<LasSkSafeKeepersMasterRfidGet_Result> LasSkSafeKeepersMasterRfidGet(int? pMasterrfidid)
    {
        var pMasterrfididParam = new Npgsql.NpgsqlParameter("@p_masterrfidid", SqlNullIfEmpty(pMasterrfidid, null));

        var sql = "SELECT * FROM public.las_sk_safe_keepers_master_rfid_get(@p_masterrfidid)";

        return this.Set<LasSkSafeKeepersMasterRfidGet_Result>()
            .FromSqlRaw(sql, pMasterrfididParam)
            .ToList();
    }

    /// <summary>
    /// Async twin of the master RFID lookup, with identical SQL and parameter binding.
    /// </summary>
    public Task<List<LasSkSafeKeepersMasterRfidGet_Result>> LasSkSafeKeepersMasterRfidGetAsync(int? pMasterrfidid)
    {
        var pMasterrfididParam = new Npgsql.NpgsqlParameter("@p_masterrfidid", SqlNullIfEmpty(pMasterrfidid, null));

        var sql = "SELECT * FROM public.las_sk_safe_keepers_master_rfid_get(@p_masterrfidid)";

        return this.Set<LasSkSafeKeepersMasterRfidGet_Result>()
            .FromSqlRaw(sql, pMasterrfididParam)
            .ToListAsync();
    }

    /// <summary>
    /// This call goes through ExecuteSqlRaw rather than FromSqlRaw, so any row or value the
    /// function returns is discarded. The int result is the provider's affected-row figure, not an
    /// id or status produced by the function.
    /// </summary>
    public int LasSkSafeKeepersMasterRfidModify(int? pOpid, Guid? pSafekeeperid, int? pMasterrfidid)
    {
        var pOpidParam = new Npgsql.NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
        var pSafekeeperidParam = new Npgsql.NpgsqlParameter("@p_safekeeperid", SqlNullIfEmpty(pSafekeeperid, null));
        var pMasterrfididParam = new Npgsql.NpgsqlParameter("@p_masterrfidid", SqlNullIfEmpty(pMasterrfidid, null));

        // The placeholders are ordered opid, safekeeperid, masterrfidid. The parameter array below
        // uses the same order, but only this string decides which function argument gets which
        // value.
        var sql = "SELECT * FROM public.las_sk_safe_keepers_master_rfid_modify(@p_opid, @p_safekeeperid, @p_masterrfidid)";

        // ExecuteSqlRaw bypasses change tracking. Pending tracked changes are not saved first, and
        // entities already loaded into this context are not refreshed with whatever the function
        // changed.
        return this.Database.ExecuteSqlRaw(sql, pOpidParam, pSafekeeperidParam, pMasterrfididParam);
    }

    /// <summary>
    /// Async twin of the master RFID modify call. It returns the same row-count figure once
    /// awaited.
    /// </summary>
    public Task<int> LasSkSafeKeepersMasterRfidModifyAsync(int? pOpid, Guid? pSafekeeperid, int? pMasterrfidid)
    {
        var pOpidParam = new Npgsql.NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
        var pSafekeeperidParam = new Npgsql.NpgsqlParameter("@p_safekeeperid", SqlNullIfEmpty(pSafekeeperid, null));
        var pMasterrfididParam = new Npgsql.NpgsqlParameter("@p_masterrfidid", SqlNullIfEmpty(pMasterrfidid, null));

        var sql = "SELECT * FROM public.las_sk_safe_keepers_master_rfid_modify(@p_opid, @p_safekeeperid, @p_masterrfidid)";

        return this.Database.ExecuteSqlRawAsync(sql, pOpidParam, pSafekeeperidParam, pMasterrfididParam);
    }

    /// <summary>
    /// Both date bounds are sent as nullable DateTime values. The code here does not check the
    /// range, so whether a null bound means open-ended and whether the ends are inclusive is up to
    /// the database function.
    /// </summary>
    public List<LasSkVendingOrdersGet_Result> LasSkVendingOrdersGet(Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend)
    {
        var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pDatestartParam = new Npgsql.NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParam = new Npgsql.NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));

        // Calls with an owner plus a start and end date yield a SQL text with three placeholders,
        // bound by name to the three parameters created above.
        var sql = "SELECT * FROM public.las_sk_vending_orders_get(@p_ownerid, @p_datestart, @p_dateend)";

        return this.Set<LasSkVendingOrdersGet_Result>()
            .FromSqlRaw(sql, pOwneridParam, pDatestartParam, pDateendParam)
            .ToList();
    }

    /// <summary>
    /// Async twin of the vending orders query, with identical placeholders and result mapping.
    /// </summary>
    public Task<List<LasSkVendingOrdersGet_Result>> LasSkVendingOrdersGetAsync(Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend)
    {
        var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pDatestartParam = new Npgsql.NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParam = new Npgsql.NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));

        var sql = "SELECT * FROM public.las_sk_vending_orders_get(@p_ownerid, @p_datestart, @p_dateend)";

        return this.Set<LasSkVendingOrdersGet_Result>()
            .FromSqlRaw(sql, pOwneridParam, pDatestartParam, pDateendParam)
            .ToListAsync();
    }

    /// <summary>
    /// Takes a single owner filter and reads rows into LasSkVendingSafeKeepersGet_Result, which is
    /// a separate result type from the plain safe-keeper lookup even though the argument is the
    /// same.
    /// </summary>
    public List<LasSkVendingSafeKeepersGet_Result> LasSkVendingSafeKeepersGet(Guid? pOwnerid)
    {
        var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = "SELECT * FROM public.las_sk_vending_safe_keepers_get(@p_ownerid)";

        return this.Set<LasSkVendingSafeKeepersGet_Result>()
            .FromSqlRaw(sql, pOwneridParam)
            .ToList();
    }

    /// <summary>
    /// Async twin of the vending safe-keeper lookup.
    /// </summary>
    public Task<List<LasSkVendingSafeKeepersGet_Result>> LasSkVendingSafeKeepersGetAsync(Guid? pOwnerid)
    {
        var pOwneridParam = new Npgsql.NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = "SELECT * FROM public.las_sk_vending_safe_keepers_get(@p_ownerid)";

        return this.Set<LasSkVendingSafeKeepersGet_Result>()
            .FromSqlRaw(sql, pOwneridParam)
            .ToListAsync();
    }

    /// <summary>
    /// Runs a station-keyed read whose rows map onto LasSsBooksOnShelfGet_Result. An empty station
    /// result comes back as an empty list.
    /// </summary>
    public List<LasSsBooksOnShelfGet_Result> LasSsBooksOnShelfGet(Guid? pStationid)
    {
        var pStationidParam = new Npgsql.NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));

        var sql = "SELECT * FROM public.las_ss_books_on_shelf_get(@p_stationid)";

        return this.Set<LasSsBooksOnShelfGet_Result>()
            .FromSqlRaw(sql, pStationidParam)
            .ToList();
    }

    /// <summary>
    /// Async twin of the books-on-shelf query.
    /// </summary>
    public Task<List<LasSsBooksOnShelfGet_Result>> LasSsBooksOnShelfGetAsync(Guid? pStationid)
    {
        var pStationidParam = new Npgsql.NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));

        var sql = "SELECT * FROM public.las_ss_books_on_shelf_get(@p_stationid)";

        return this.Set<LasSsBooksOnShelfGet_Result>()
            .FromSqlRaw(sql, pStationidParam)
            .ToListAsync();
    }

    public List<LasSsReturnsGet_Result> LasSsReturnsGet(Guid? pStationid, DateTime? pStartdate, DateTime? pEnddate)
    {
        var pStationidParam = new Npgsql.NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
        var pStartdateParam = new Npgsql.NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate, null));
        var pEnddateParam = new Npgsql.NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate, null));

        var sql = "SELECT * FROM public.las_ss_returns_get(@p_stationid, @p_startdate, @p_enddate)";

        return this.Set<LasSsReturnsGet_Result>()
            .FromSqlRaw(sql, pStationidParam, pStartdateParam, pEnddateParam)
            .ToList();
    }

    /// <summary>
    /// Async twin of the returns query, with the same three parameters in the same order.
    /// </summary>
    public Task<List<LasSsReturnsGet_Result>> LasSsReturnsGetAsync(Guid? pStationid, DateTime? pStartdate, DateTime? pEnddate)
    {
        var pStationidParam = new Npgsql.NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
        var pStartdateParam = new Npgsql.NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate, null));
        var pEnddateParam = new Npgsql.NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate, null));

        var sql = "SELECT * FROM public.las_ss_returns_get(@p_stationid, @p_startdate, @p_enddate)";

        return this.Set<LasSsReturnsGet_Result>()
            .FromSqlRaw(sql, pStationidParam, pStartdateParam, pEnddateParam)
            .ToListAsync();
    }

    /// <summary>
    /// Takes a single station argument and reads rows into LasSsStatGet_Result. The result is still
    /// a list even when the function returns one row.
    /// </summary>
    public List<LasSsStatGet_Result> LasSsStatGet(Guid? pStationid)
    {
        var pStationidParam = new Npgsql.NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));

        var sql = "SELECT * FROM public.las_ss_stat_get(@p_stationid)";

        return this.Set<LasSsStatGet_Result>()
            .FromSqlRaw(sql, pStationidParam)
            .ToList();
    }

    /// <summary>
    /// Async twin of the station statistics query.
    /// </summary>
    public Task<List<LasSsStatGet_Result>> LasSsStatGetAsync(Guid? pStationid)
    {
        var pStationidParam = new Npgsql.NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));

        var sql = "SELECT * FROM public.las_ss_stat_get(@p_stationid)";

        return this.Set<LasSsStatGet_Result>()
            .FromSqlRaw(sql, pStationidParam)
            .ToListAsync();
    }

    /// <summary>
    /// Sends the whole pBooks string as one parameter. Its content is not parsed or checked here
    /// and is left for the database function to interpret.
    /// </summary>
    public int MobBooksCacheAddUpdate(Guid? pLibraryid, string pBooks)
    {
        var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pBooksParam = new Npgsql.NpgsqlParameter("@p_books", SqlNullIfEmpty(pBooks, null));

        var sql = "SELECT * FROM public.mob_books_cache_add_update(@p_libraryid, @p_books)";

        // The returned int reflects the executed SELECT statement, not how many books the function
        // added or updated.
        return this.Database.ExecuteSqlRaw(sql, pLibraryidParam, pBooksParam);
    }

    /// <summary>
    /// Async twin of the books cache write.
    /// </summary>
    public Task<int> MobBooksCacheAddUpdateAsync(Guid? pLibraryid, string pBooks)
    {
        var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pBooksParam = new Npgsql.NpgsqlParameter("@p_books", SqlNullIfEmpty(pBooks, null));

        var sql = "SELECT * FROM public.mob_books_cache_add_update(@p_libraryid, @p_books)";

        return this.Database.ExecuteSqlRawAsync(sql, pLibraryidParam, pBooksParam);
    }

    /// <summary>
    /// Registers a device against a library. The caller supplies the device id, so this method
    /// generates no identifier and returns none.
    /// </summary>
    public int MonitorDeviceAdd(Guid? pLibraryid, Guid? pDeviceid, string pName, int? pTypeid)
    {
        var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pDeviceidParam = new Npgsql.NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));
        var pNameParam = new Npgsql.NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var pTypeidParam = new Npgsql.NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));

        // Four placeholders are sent in the order library, device, name, type. The two Guid
        // arguments are adjacent, so swapping them in this string would still run but would hand
        // each id to the other function argument.
        var sql = "SELECT * FROM public.monitor_device_add(@p_libraryid, @p_deviceid, @p_name, @p_typeid)";

        return this.Database.ExecuteSqlRaw(sql, pLibraryidParam, pDeviceidParam, pNameParam, pTypeidParam);
    }

    /// <summary>
    /// Async twin of the device registration call.
    /// </summary>
    public Task<int> MonitorDeviceAddAsync(Guid? pLibraryid, Guid? pDeviceid, string pName, int? pTypeid)
    {
        var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pDeviceidParam = new Npgsql.NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));
        var pNameParam = new Npgsql.NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var pTypeidParam = new Npgsql.NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));

        var sql = "SELECT * FROM public.monitor_device_add(@p_libraryid, @p_deviceid, @p_name, @p_typeid)";

        return this.Database.ExecuteSqlRawAsync(sql, pLibraryidParam, pDeviceidParam, pNameParam, pTypeidParam);
    }

    public int MonitorDeviceDataAdd(Guid? pInternalguid, int? pId, Guid? pDeviceid, DateTime? pDatevalue, int? pHourvalue, int? pSoftonlinecount, int? pDeviceokcount, int? pDeviceerrorcount)
    {
        var pInternalguidParam = new Npgsql.NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var pIdParam = new Npgsql.NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pDeviceidParam = new Npgsql.NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));
        var pDatevalueParam = new Npgsql.NpgsqlParameter("@p_datevalue", SqlNullIfEmpty(pDatevalue, null));
        var pHourvalueParam = new Npgsql.NpgsqlParameter("@p_hourvalue", SqlNullIfEmpty(pHourvalue, null));
        var pSoftonlinecountParam = new Npgsql.NpgsqlParameter("@p_softonlinecount", SqlNullIfEmpty(pSoftonlinecount, null));
        var pDeviceokcountParam = new Npgsql.NpgsqlParameter("@p_deviceokcount", SqlNullIfEmpty(pDeviceokcount, null));
        var pDeviceerrorcountParam = new Npgsql.NpgsqlParameter("@p_deviceerrorcount", SqlNullIfEmpty(pDeviceerrorcount, null));

        // All eight placeholders must keep this order. Swapping two int slots such as
        // softonlinecount and deviceokcount would still bind and run, silently giving each count
        // to the other argument.
        var sql = "SELECT * FROM public.monitor_device_data_add(@p_internalguid, @p_id, @p_deviceid, @p_datevalue, @p_hourvalue, @p_softonlinecount, @p_deviceokcount, @p_deviceerrorcount)";

        return this.Database.ExecuteSqlRaw(sql, pInternalguidParam, pIdParam, pDeviceidParam, pDatevalueParam, pHourvalueParam, pSoftonlinecountParam, pDeviceokcountParam, pDeviceerrorcountParam);
    }

    /// <summary>
    /// Async twin of the device data insert. It builds the same eight parameters and issues the
    /// same statement.
    /// </summary>
    public Task<int> MonitorDeviceDataAddAsync(Guid? pInternalguid, int? pId, Guid? pDeviceid, DateTime? pDatevalue, int? pHourvalue, int? pSoftonlinecount, int? pDeviceokcount, int? pDeviceerrorcount)
    {
        var pInternalguidParam = new Npgsql.NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var pIdParam = new Npgsql.NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pDeviceidParam = new Npgsql.NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));
        var pDatevalueParam = new Npgsql.NpgsqlParameter("@p_datevalue", SqlNullIfEmpty(pDatevalue, null));
        var pHourvalueParam = new Npgsql.NpgsqlParameter("@p_hourvalue", SqlNullIfEmpty(pHourvalue, null));
        var pSoftonlinecountParam = new Npgsql.NpgsqlParameter("@p_softonlinecount", SqlNullIfEmpty(pSoftonlinecount, null));
        var pDeviceokcountParam = new Npgsql.NpgsqlParameter("@p_deviceokcount", SqlNullIfEmpty(pDeviceokcount, null));
        var pDeviceerrorcountParam = new Npgsql.NpgsqlParameter("@p_deviceerrorcount", SqlNullIfEmpty(pDeviceerrorcount, null));

        var sql = "SELECT * FROM public.monitor_device_data_add(@p_internalguid, @p_id, @p_deviceid, @p_datevalue, @p_hourvalue, @p_softonlinecount, @p_deviceokcount, @p_deviceerrorcount)";

        return this.Database.ExecuteSqlRawAsync(sql, pInternalguidParam, pIdParam, pDeviceidParam, pDatevalueParam, pHourvalueParam, pSoftonlinecountParam, pDeviceokcountParam, pDeviceerrorcountParam);
    }

    /// <summary>
    /// Passes pStartid unchanged to the database function. What range of data is cleared is
    /// determined there, not by this code.
    /// </summary>
    public int MonitorDeviceDataClear(Guid? pInternalguid, int? pStartid)
    {
        var pInternalguidParam = new Npgsql.NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var pStartidParam = new Npgsql.NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid, null));

        // As with the other write calls, anything the function returns is discarded by
        // ExecuteSqlRaw.
        var sql = "SELECT * FROM public.monitor_device_data_clear(@p_internalguid, @p_startid)";

        return this.Database.ExecuteSqlRaw(sql, pInternalguidParam, pStartidParam);
    }

    /// <summary>
    /// Async twin of the device data clear call.
    /// </summary>
    public Task<int> MonitorDeviceDataClearAsync(Guid? pInternalguid, int? pStartid)
    {
        var pInternalguidParam = new Npgsql.NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var pStartidParam = new Npgsql.NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid, null));

        var sql = "SELECT * FROM public.monitor_device_data_clear(@p_internalguid, @p_startid)";

        return this.Database.ExecuteSqlRawAsync(sql, pInternalguidParam, pStartidParam);
    }

    /// <summary>
    /// Sends pIp and pPort as ordinary string and int values, and the gate id is supplied by the
    /// caller. No address or port range check is made here.
    /// </summary>
    public int MonitorGateAdd(Guid? pLibraryid, Guid? pId, string pName, int? pTypeid, string pIp, int? pPort, DateTime? pLastupdate)
    {
        var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pIdParam = new Npgsql.NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pNameParam = new Npgsql.NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var pTypeidParam = new Npgsql.NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
        var pIpParam = new Npgsql.NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp, null));
        var pPortParam = new Npgsql.NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort, null));
        var pLastupdateParam = new Npgsql.NpgsqlParameter("@p_lastupdate", SqlNullIfEmpty(pLastupdate, null));

        // There are seven positional placeholders. Name and ip are both text values, so reordering
        // them in this string would not fail and would pass swapped values to the function.
        var sql = "SELECT * FROM public.monitor_gate_add(@p_libraryid, @p_id, @p_name, @p_typeid, @p_ip, @p_port, @p_lastupdate)";

        return this.Database.ExecuteSqlRaw(sql, pLibraryidParam, pIdParam, pNameParam, pTypeidParam, pIpParam, pPortParam, pLastupdateParam);
    }

    /// <summary>
    /// Async twin of the gate registration call.
    /// </summary>
    public Task<int> MonitorGateAddAsync(Guid? pLibraryid, Guid? pId, string pName, int? pTypeid, string pIp, int? pPort, DateTime? pLastupdate)
    {
        var pLibraryidParam = new Npgsql.NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pIdParam = new Npgsql.NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pNameParam = new Npgsql.NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var pTypeidParam = new Npgsql.NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
        var pIpParam = new Npgsql.NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp, null));
        var pPortParam = new Npgsql.NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort, null));
        var pLastupdateParam = new Npgsql.NpgsqlParameter("@p_lastupdate", SqlNullIfEmpty(pLastupdate, null));

        var sql = "SELECT * FROM public.monitor_gate_add(@p_libraryid, @p_id, @p_name, @p_typeid, @p_ip, @p_port, @p_lastupdate)";

        return this.Database.ExecuteSqlRawAsync(sql, pLibraryidParam, pIdParam, pNameParam, pTypeidParam, pIpParam, pPortParam, pLastupdateParam);
    }

    /// <summary>
    /// The pId argument here is a long?, while MonitorDeviceDataAdd takes an int?. If
    /// SqlNullIfEmpty returns the value unchanged, Npgsql infers bigint rather than integer, which
    /// must suit the function's signature for PostgreSQL to resolve the call.
    /// </summary>
    public int MonitorGateAlarmsAdd(Guid? pInternalguid, long? pId, Guid? pGateid, DateTime? pDatevalue, string pUid)
    {
        var pInternalguidParam = new Npgsql.NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var pIdParam = new Npgsql.NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pGateidParam = new Npgsql.NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var pDatevalueParam = new Npgsql.NpgsqlParameter("@p_datevalue", SqlNullIfEmpty(pDatevalue, null));
        var pUidParam = new Npgsql.NpgsqlParameter("@p_uid", SqlNullIfEmpty(pUid, null));

        // Five placeholders are sent in the order internalguid, id, gateid, datevalue, uid. The
        // uid is passed as text exactly as given.
        var sql = "SELECT * FROM public.monitor_gate_alarms_add(@p_internalguid, @p_id, @p_gateid, @p_datevalue, @p_uid)";

        return this.Database.ExecuteSqlRaw(sql, pInternalguidParam, pIdParam, pGateidParam, pDatevalueParam, pUidParam);
    }

    /// <summary>
    /// Async twin of the gate alarm insert. The caller must await it before using this context
    /// again.
    /// </summary>
    public Task<int> MonitorGateAlarmsAddAsync(Guid? pInternalguid, long? pId, Guid? pGateid, DateTime? pDatevalue, string pUid)
    {
        var pInternalguidParam = new Npgsql.NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var pIdParam = new Npgsql.NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pGateidParam = new Npgsql.NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var pDatevalueParam = new Npgsql.NpgsqlParameter("@p_datevalue", SqlNullIfEmpty(pDatevalue, null));
        var pUidParam = new Npgsql.NpgsqlParameter("@p_uid", SqlNullIfEmpty(pUid, null));

        var sql = "SELECT * FROM public.monitor_gate_alarms_add(@p_internalguid, @p_id, @p_gateid, @p_datevalue, @p_uid)";

        return this.Database.ExecuteSqlRawAsync(sql, pInternalguidParam, pIdParam, pGateidParam, pDatevalueParam, pUidParam);
    }
}
