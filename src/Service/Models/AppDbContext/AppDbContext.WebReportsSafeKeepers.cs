/*
 * Exposes PostgreSQL functions in the public schema as typed calls on the EF Core context. Most
 * functions get a synchronous method and a Task-returning twin. Every method runs each argument
 * through SqlNullIfEmpty, wraps it in an NpgsqlParameter with an @-prefixed name, and issues
 * SELECT * FROM the function with those names as placeholders. Row-returning functions are read
 * through Set<T>().FromSqlRaw and turned into a list of the matching _Result type. The two modify
 * calls go through Database.ExecuteSqlRaw instead, and one of them also sends and reads back an
 * in-out parameter through SqlRefResult. No state is kept between calls: each one builds fresh
 * parameters and SQL text.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Runs web_report_skud_get and turns every row it returns into a WebReportSkudGet_Result. The
    /// four arguments are passed through unchanged, so how null or non-null filters narrow the rows
    /// is decided by the database function, not here.
    /// </summary>
    public List<WebReportSkudGet_Result> WebReportSkudGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
    {
        // Each value goes through SqlNullIfEmpty with null as its second argument before binding.
        // Npgsql infers the PostgreSQL type it sends from the runtime type of that value, so
        // changing a C# parameter type here can change which function signature PostgreSQL
        // matches, or stop it matching.
        var pDatefromParameter = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
        var pDatetoParameter = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        // Npgsql matches these parameters to the @-named placeholders by name, so their position
        // in this array does not bind them. What must follow the database function's declared
        // argument order is the order of placeholders inside the SQL call below.
        var sqlParameters = new [] { pDatefromParameter, pDatetoParameter, pLibraryidParameter, pOwneridParameter };
        var sql = "SELECT * FROM public.web_report_skud_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
        // Set<T>() needs WebReportSkudGet_Result to be part of the context's model, and each
        // mapped property must find a same-named column in the function's output. ToList runs the
        // query at once; when the function yields no rows it returns an empty list.
        return Set<WebReportSkudGet_Result>().FromSqlRaw(sql, sqlParameters).ToList();
    }

    /// <summary>
    /// Same parameters and SQL as WebReportSkudGet. The method is not marked async, so an exception
    /// while building the parameters is thrown at the call itself, not stored in the returned task.
    /// </summary>
    public Task<List<WebReportSkudGet_Result>> WebReportSkudGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pDatefromParameter = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
        var pDatetoParameter = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pDatefromParameter, pDatetoParameter, pLibraryidParameter, pOwneridParameter };
        var sql = "SELECT * FROM public.web_report_skud_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
        // A DbContext does not support concurrent operations, so this context must not start
        // another query until the task completes.
        return Set<WebReportSkudGet_Result>().FromSqlRaw(sql, sqlParameters).ToListAsync();
    }

    /// <summary>
    /// Single-argument reader: adding an argument means changing the parameter, the array and the
    /// SQL text together, or the placeholder and the parameter list drift apart.
    /// </summary>
    public List<WebReportSmartShelvesAdvancedGet_Result> WebReportSmartShelvesAdvancedGet(Guid? pOwnerid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pOwneridParameter };
        var sql = "SELECT * FROM public.web_report_smart_shelves_advanced_get(@p_ownerid)";
        return Set<WebReportSmartShelvesAdvancedGet_Result>().FromSqlRaw(sql, sqlParameters).ToList();
    }

    /// <summary>
    /// Async form of the owner-only shelves report, with identical SQL and parameter.
    /// </summary>
    public Task<List<WebReportSmartShelvesAdvancedGet_Result>> WebReportSmartShelvesAdvancedGetAsync(Guid? pOwnerid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pOwneridParameter };
        var sql = "SELECT * FROM public.web_report_smart_shelves_advanced_get(@p_ownerid)";
        return Set<WebReportSmartShelvesAdvancedGet_Result>().FromSqlRaw(sql, sqlParameters).ToListAsync();
    }

    /// <summary>
    /// Takes the same four arguments in the same order as WebReportSkudGet, but calls
    /// web_report_smart_shelves_get and maps onto its own result type.
    /// </summary>
    public List<WebReportSmartShelvesGet_Result> WebReportSmartShelvesGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pDatefromParameter = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
        var pDatetoParameter = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pDatefromParameter, pDatetoParameter, pLibraryidParameter, pOwneridParameter };
        // Library comes before owner in this call, as in the other dated report functions here.
        var sql = "SELECT * FROM public.web_report_smart_shelves_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
        return Set<WebReportSmartShelvesGet_Result>().FromSqlRaw(sql, sqlParameters).ToList();
    }

    /// <summary>
    /// Task-returning twin; the same concurrency rule for the context applies until the task
    /// finishes.
    /// </summary>
    public Task<List<WebReportSmartShelvesGet_Result>> WebReportSmartShelvesGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pDatefromParameter = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
        var pDatetoParameter = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pDatefromParameter, pDatetoParameter, pLibraryidParameter, pOwneridParameter };
        var sql = "SELECT * FROM public.web_report_smart_shelves_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
        return Set<WebReportSmartShelvesGet_Result>().FromSqlRaw(sql, sqlParameters).ToListAsync();
    }

    /// <summary>
    /// Owner-only reader, structured like WebReportSmartShelvesAdvancedGet but against the stations
    /// function.
    /// </summary>
    public List<WebReportStationsAdvancedGet_Result> WebReportStationsAdvancedGet(Guid? pOwnerid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pOwneridParameter };
        var sql = "SELECT * FROM public.web_report_stations_advanced_get(@p_ownerid)";
        return Set<WebReportStationsAdvancedGet_Result>().FromSqlRaw(sql, sqlParameters).ToList();
    }

    public Task<List<WebReportStationsAdvancedGet_Result>> WebReportStationsAdvancedGetAsync(Guid? pOwnerid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pOwneridParameter };
        var sql = "SELECT * FROM public.web_report_stations_advanced_get(@p_ownerid)";
        return Set<WebReportStationsAdvancedGet_Result>().FromSqlRaw(sql, sqlParameters).ToListAsync();
    }

    /// <summary>
    /// Dated stations report; same filter shape and ordering as the other dated reports.
    /// </summary>
    public List<WebReportStationsGet_Result> WebReportStationsGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pDatefromParameter = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
        var pDatetoParameter = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pDatefromParameter, pDatetoParameter, pLibraryidParameter, pOwneridParameter };
        var sql = "SELECT * FROM public.web_report_stations_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
        return Set<WebReportStationsGet_Result>().FromSqlRaw(sql, sqlParameters).ToList();
    }

    public Task<List<WebReportStationsGet_Result>> WebReportStationsGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pDatefromParameter = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
        var pDatetoParameter = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pDatefromParameter, pDatetoParameter, pLibraryidParameter, pOwneridParameter };
        var sql = "SELECT * FROM public.web_report_stations_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";
        return Set<WebReportStationsGet_Result>().FromSqlRaw(sql, sqlParameters).ToListAsync();
    }

    /// <summary>
    /// The function takes no arguments, so FromSqlRaw is called without a parameter array.
    /// </summary>
    public List<WebRoleTypesGet_Result> WebRoleTypesGet()
    {
        var sql = "SELECT * FROM public.web_role_types_get()";
        return Set<WebRoleTypesGet_Result>().FromSqlRaw(sql).ToList();
    }

    /// <summary>
    /// Async form of WebRoleTypesGet with the same parameterless SQL.
    /// </summary>
    public Task<List<WebRoleTypesGet_Result>> WebRoleTypesGetAsync()
    {
        var sql = "SELECT * FROM public.web_role_types_get()";
        return Set<WebRoleTypesGet_Result>().FromSqlRaw(sql).ToListAsync();
    }

    /// <summary>
    /// Nine pass-through arguments. Sorting, paging and search are handled entirely by
    /// web_safe_keeper_admin_history_get: this method neither sorts nor slices the returned list.
    /// </summary>
    public List<WebSafeKeeperAdminHistoryGet_Result> WebSafeKeeperAdminHistoryGet(Guid? pOwnerid, Guid? pLibraryid, DateTime? pDatestart, DateTime? pDateend, string? pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pDatestartParameter = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParameter = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        // The nullable string takes the same SqlNullIfEmpty path as the value types. Whatever that
        // helper returns is exactly what the database receives for this argument.
        var pSearchstringParameter = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
        var pSortidParameter = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
        var pSortdirectionParameter = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
        var pRowsonpageParameter = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
        var pRowsoffsetParameter = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

        var sqlParameters = new [] { pOwneridParameter, pLibraryidParameter, pDatestartParameter, pDateendParameter, pSearchstringParameter, pSortidParameter, pSortdirectionParameter, pRowsonpageParameter, pRowsoffsetParameter };
        // The argument order here puts owner before library, the reverse of the report functions
        // above. Each placeholder list must match its own function, not its neighbours.
        var sql = "SELECT * FROM public.web_safe_keeper_admin_history_get(@p_ownerid, @p_libraryid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
        return Set<WebSafeKeeperAdminHistoryGet_Result>().FromSqlRaw(sql, sqlParameters).ToList();
    }

    /// <summary>
    /// Async twin with the same nine parameters and the same argument order.
    /// </summary>
    public Task<List<WebSafeKeeperAdminHistoryGet_Result>> WebSafeKeeperAdminHistoryGetAsync(Guid? pOwnerid, Guid? pLibraryid, DateTime? pDatestart, DateTime? pDateend, string? pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pDatestartParameter = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParameter = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        var pSearchstringParameter = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
        var pSortidParameter = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
        var pSortdirectionParameter = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
        var pRowsonpageParameter = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
        var pRowsoffsetParameter = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

        var sqlParameters = new [] { pOwneridParameter, pLibraryidParameter, pDatestartParameter, pDateendParameter, pSearchstringParameter, pSortidParameter, pSortdirectionParameter, pRowsonpageParameter, pRowsoffsetParameter };
        var sql = "SELECT * FROM public.web_safe_keeper_admin_history_get(@p_ownerid, @p_libraryid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
        return Set<WebSafeKeeperAdminHistoryGet_Result>().FromSqlRaw(sql, sqlParameters).ToListAsync();
    }

    /// <summary>
    /// Runs web_safe_keeper_by_master_modify through ExecuteSqlRaw, so none of the rows the SELECT
    /// produces are read. The returned int is the count EF Core reports for the command, not a
    /// value computed by the function.
    /// </summary>
    public int WebSafeKeeperByMasterModify(int? pOpid, Guid? pSafekeeperid, int? pMasterrfidid)
    {
        var pOpidParameter = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
        var pSafekeeperidParameter = new NpgsqlParameter("@p_safekeeperid", SqlNullIfEmpty(pSafekeeperid, null));
        var pMasterrfididParameter = new NpgsqlParameter("@p_masterrfidid", SqlNullIfEmpty(pMasterrfidid, null));

        var sqlParameters = new [] { pOpidParameter, pSafekeeperidParameter, pMasterrfididParameter };
        var sql = "SELECT * FROM public.web_safe_keeper_by_master_modify(@p_opid, @p_safekeeperid, @p_masterrfidid)";
        return Database.ExecuteSqlRaw(sql, sqlParameters);
    }

    /// <summary>
    /// Async form of WebSafeKeeperByMasterModify. The task's int has the same meaning: the
    /// command's reported count, not a function result.
    /// </summary>
    public Task<int> WebSafeKeeperByMasterModifyAsync(int? pOpid, Guid? pSafekeeperid, int? pMasterrfidid)
    {
        var pOpidParameter = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
        var pSafekeeperidParameter = new NpgsqlParameter("@p_safekeeperid", SqlNullIfEmpty(pSafekeeperid, null));
        var pMasterrfididParameter = new NpgsqlParameter("@p_masterrfidid", SqlNullIfEmpty(pMasterrfidid, null));

        var sqlParameters = new [] { pOpidParameter, pSafekeeperidParameter, pMasterrfididParameter };
        var sql = "SELECT * FROM public.web_safe_keeper_by_master_modify(@p_opid, @p_safekeeperid, @p_masterrfidid)";
        return Database.ExecuteSqlRawAsync(sql, sqlParameters);
    }

    /// <summary>
    /// Keyed by keeper id and owner id, but the result is still a list, so callers must cope with
    /// zero or several rows.
    /// </summary>
    public List<WebSafeKeeperInfoGet_Result> WebSafeKeeperInfoGet(Guid? pSafekeeperid, Guid? pOwnerid)
    {
        var pSafekeeperidParameter = new NpgsqlParameter("@p_safekeeperid", SqlNullIfEmpty(pSafekeeperid, null));
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pSafekeeperidParameter, pOwneridParameter };
        // Keeper id comes first and owner second here, matching the parameter array but unlike the
        // history call's owner-first order.
        var sql = "SELECT * FROM public.web_safe_keeper_info_get(@p_safekeeperid, @p_ownerid)";
        return Set<WebSafeKeeperInfoGet_Result>().FromSqlRaw(sql, sqlParameters).ToList();
    }

    public Task<List<WebSafeKeeperInfoGet_Result>> WebSafeKeeperInfoGetAsync(Guid? pSafekeeperid, Guid? pOwnerid)
    {
        var pSafekeeperidParameter = new NpgsqlParameter("@p_safekeeperid", SqlNullIfEmpty(pSafekeeperid, null));
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sqlParameters = new [] { pSafekeeperidParameter, pOwneridParameter };
        var sql = "SELECT * FROM public.web_safe_keeper_info_get(@p_safekeeperid, @p_ownerid)";
        return Set<WebSafeKeeperInfoGet_Result>().FromSqlRaw(sql, sqlParameters).ToListAsync();
    }

    public int WebSafeKeeperMasterModify(int? pOpid, int? pId, string? pRfid, string? pFirstname, string? pSecondname, string? pLastname, Guid? pOwnerid, ref int? newId)
    {
        var pOpidParameter = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
        var pIdParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pRfidParameter = new NpgsqlParameter("@p_rfid", SqlNullIfEmpty(pRfid, null));
        var pFirstnameParameter = new NpgsqlParameter("@p_firstname", SqlNullIfEmpty(pFirstname, null));
        var pSecondnameParameter = new NpgsqlParameter("@p_secondname", SqlNullIfEmpty(pSecondname, null));
        var pLastnameParameter = new NpgsqlParameter("@p_lastname", SqlNullIfEmpty(pLastname, null));
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        // Built with an explicit InputOutput direction instead of the name-and-value constructor.
        // A null newId is sent as Convert.DBNull because ADO.NET expects DBNull, not a null Value,
        // to mean a database null. Size is set to int.MaxValue.
        var newIdParameter = new NpgsqlParameter
        {
            ParameterName = "@new_id",
            Direction = System.Data.ParameterDirection.InputOutput,
            Value = newId ?? Convert.DBNull,
            Size = int.MaxValue
        };

        var sqlParameters = new [] { pOpidParameter, pIdParameter, pRfidParameter, pFirstnameParameter, pSecondnameParameter, pLastnameParameter, pOwneridParameter, newIdParameter };
        // @new_id is the eighth argument of the function call, so the database function must
        // accept a value in that position.
        var sql = "SELECT * FROM public.web_safe_keeper_master_modify(@p_opid, @p_id, @p_rfid, @p_firstname, @p_secondname, @p_lastname, @p_ownerid, @new_id)";
        // The count is kept in _ret so that the ref result can be read after the command and
        // before returning.
        var _ret = Database.ExecuteSqlRaw(sql, sqlParameters);
        // Must follow ExecuteSqlRaw: an output value can only be present on the parameter after
        // the command has run. SqlRefResult receives newId by ref, so this is the one point where
        // the caller's variable can change.
        SqlRefResult(newIdParameter, ref newId);
        // The caller gets the command's count as the return value; any new id arrives only through
        // newId.
        return _ret;
    }

    /// <summary>
    /// Adds a filter id to the sort and paging arguments. Its placeholder sits between sort id and
    /// sort direction, matching its place in the parameter array.
    /// </summary>
    public List<WebSafeKeeperMastersGet_Result> WebSafeKeeperMastersGet(Guid? pOwnerid, string? pSearchstring, int? pSortid, int? pFilterid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pSearchstringParameter = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
        var pSortidParameter = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
        var pFilteridParameter = new NpgsqlParameter("@p_filterid", SqlNullIfEmpty(pFilterid, null));
        var pSortdirectionParameter = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
        var pRowsonpageParameter = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
        var pRowsoffsetParameter = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

        var sqlParameters = new [] { pOwneridParameter, pSearchstringParameter, pSortidParameter, pFilteridParameter, pSortdirectionParameter, pRowsonpageParameter, pRowsoffsetParameter };
        // Seven placeholders in the same order as the array; the function's signature must accept
        // them in this order.
        var sql = "SELECT * FROM public.web_safe_keeper_masters_get(@p_ownerid, @p_searchstring, @p_sortid, @p_filterid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
        return Set<WebSafeKeeperMastersGet_Result>().FromSqlRaw(sql, sqlParameters).ToList();
    }

    /// <summary>
    /// Async twin with identical SQL and parameters.
    /// </summary>
    public Task<List<WebSafeKeeperMastersGet_Result>> WebSafeKeeperMastersGetAsync(Guid? pOwnerid, string? pSearchstring, int? pSortid, int? pFilterid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pSearchstringParameter = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
        var pSortidParameter = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
        var pFilteridParameter = new NpgsqlParameter("@p_filterid", SqlNullIfEmpty(pFilterid, null));
        var pSortdirectionParameter = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
        var pRowsonpageParameter = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
        var pRowsoffsetParameter = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

        var sqlParameters = new [] { pOwneridParameter, pSearchstringParameter, pSortidParameter, pFilteridParameter, pSortdirectionParameter, pRowsonpageParameter, pRowsoffsetParameter };
        var sql = "SELECT * FROM public.web_safe_keeper_masters_get(@p_ownerid, @p_searchstring, @p_sortid, @p_filterid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
        return Set<WebSafeKeeperMastersGet_Result>().FromSqlRaw(sql, sqlParameters).ToListAsync();
    }

    public List<WebSafeKeeperOrderBodyGet_Result> WebSafeKeeperOrderBodyGet(int? pOrderId)
    {
        var pOrderIdParameter = new NpgsqlParameter("@p_order_id", SqlNullIfEmpty(pOrderId, null));

        var sqlParameters = new [] { pOrderIdParameter };
        var sql = "SELECT * FROM public.web_safe_keeper_order_body_get(@p_order_id)";
        return Set<WebSafeKeeperOrderBodyGet_Result>().FromSqlRaw(sql, sqlParameters).ToList();
    }

    public Task<List<WebSafeKeeperOrderBodyGet_Result>> WebSafeKeeperOrderBodyGetAsync(int? pOrderId)
    {
        var pOrderIdParameter = new NpgsqlParameter("@p_order_id", SqlNullIfEmpty(pOrderId, null));

        var sqlParameters = new [] { pOrderIdParameter };
        var sql = "SELECT * FROM public.web_safe_keeper_order_body_get(@p_order_id)";
        return Set<WebSafeKeeperOrderBodyGet_Result>().FromSqlRaw(sql, sqlParameters).ToListAsync();
    }
}
