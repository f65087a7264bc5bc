/*
 * Exposes PostgreSQL functions in the public schema as typed methods on the EF Core context,
 * mostly as synchronous and asynchronous pairs with identical SQL. Each method wraps its nullable
 * arguments with SqlNullIfEmpty into named NpgsqlParameter objects and builds a fixed "SELECT *
 * FROM function(...)" text whose placeholders match those names. Functions that change data run
 * through Database.ExecuteSqlRaw or ExecuteSqlRawAsync and return an int. Lookups run through
 * Set<T>().FromSqlRaw and become lists of result types that must be part of the context's model.
 * WebSafeKeeperOrderModify also sends an input-output parameter and copies its value back into the
 * caller's ref variable.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Service.Models.AppDbContext;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Sends all eight arguments to web_safe_keeper_order_body_modify and returns the int that
    /// ExecuteSqlRaw reports. Any rows the function selects are not read, so a caller needing data
    /// from the function cannot get it through this method.
    /// </summary>
    public int WebSafeKeeperOrderBodyModify(
        int? pOpid,
        int? pId,
        int? pOrderid,
        string? pBookrfid,
        string? pBookinfo,
        bool? pIsverified,
        bool? pIsprocessed,
        int? pModifierid)
    {
        // Every argument goes through SqlNullIfEmpty before becoming a parameter value, so what
        // the database receives for a null or empty argument depends on that helper, not on this
        // method.
        var popidParameter = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pidParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        var porderidParameter = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid));
        var pbookrfidParameter = new NpgsqlParameter("@p_bookrfid", SqlNullIfEmpty(pBookrfid));
        var pbookinfoParameter = new NpgsqlParameter("@p_bookinfo", SqlNullIfEmpty(pBookinfo));
        var pisverifiedParameter = new NpgsqlParameter("@p_isverified", SqlNullIfEmpty(pIsverified));
        var pisprocessedParameter = new NpgsqlParameter("@p_isprocessed", SqlNullIfEmpty(pIsprocessed));
        var pmodifieridParameter = new NpgsqlParameter("@p_modifierid", SqlNullIfEmpty(pModifierid));

        // The function's arguments are positional: @p_opid fills its first argument, @p_modifierid
        // its eighth. Reordering placeholders here changes which value lands in which function
        // argument even though the parameter names still match.
        string sqlQuery = "SELECT * FROM public.web_safe_keeper_order_body_modify(@p_opid, @p_id, @p_orderid, @p_bookrfid, @p_bookinfo, @p_isverified, @p_isprocessed, @p_modifierid)";
        // The parameter objects must carry the same names as the placeholders in sqlQuery, because
        // EF Core passes DbParameter instances through unchanged and Npgsql binds them by name.
        return Database.ExecuteSqlRaw(sqlQuery, popidParameter, pidParameter, porderidParameter, pbookrfidParameter, pbookinfoParameter, pisverifiedParameter, pisprocessedParameter, pmodifieridParameter);
    }

    /// <summary>
    /// Same call as WebSafeKeeperOrderBodyModify with the same parameter list and SQL text, so a
    /// change to either method must be repeated in the other.
    /// </summary>
    public Task<int> WebSafeKeeperOrderBodyModifyAsync(
        int? pOpid,
        int? pId,
        int? pOrderid,
        string? pBookrfid,
        string? pBookinfo,
        bool? pIsverified,
        bool? pIsprocessed,
        int? pModifierid)
    {
        var popidParameter = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pidParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        var porderidParameter = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid));
        var pbookrfidParameter = new NpgsqlParameter("@p_bookrfid", SqlNullIfEmpty(pBookrfid));
        var pbookinfoParameter = new NpgsqlParameter("@p_bookinfo", SqlNullIfEmpty(pBookinfo));
        var pisverifiedParameter = new NpgsqlParameter("@p_isverified", SqlNullIfEmpty(pIsverified));
        var pisprocessedParameter = new NpgsqlParameter("@p_isprocessed", SqlNullIfEmpty(pIsprocessed));
        var pmodifieridParameter = new NpgsqlParameter("@p_modifierid", SqlNullIfEmpty(pModifierid));

        string sqlQuery = "SELECT * FROM public.web_safe_keeper_order_body_modify(@p_opid, @p_id, @p_orderid, @p_bookrfid, @p_bookinfo, @p_isverified, @p_isprocessed, @p_modifierid)";
        // The task is returned without awaiting, so exceptions surface where the caller awaits it.
        // The caller must await it before starting another operation on this context, since a
        // DbContext does not support concurrent operations.
        return Database.ExecuteSqlRawAsync(sqlQuery, popidParameter, pidParameter, porderidParameter, pbookrfidParameter, pbookinfoParameter, pisverifiedParameter, pisprocessedParameter, pmodifieridParameter);
    }

    /// <summary>
    /// Passes an RFID string and an order id to web_safe_keeper_order_book_processed_set; like the
    /// other ExecuteSqlRaw calls, it returns the reported int and discards the function's rows.
    /// </summary>
    public int WebSafeKeeperOrderBookProcessedSet(
        string? pBookrfid,
        int? pOrderid)
    {
        var pbookrfidParameter = new NpgsqlParameter("@p_bookrfid", SqlNullIfEmpty(pBookrfid));
        var porderidParameter = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid));

        // Placeholder order fixes argument order: the RFID is the function's first argument and
        // the order id its second, which is the reverse of the order used elsewhere in this file.
        string sqlQuery = "SELECT * FROM public.web_safe_keeper_order_book_processed_set(@p_bookrfid, @p_orderid)";
        return Database.ExecuteSqlRaw(sqlQuery, pbookrfidParameter, porderidParameter);
    }

    public Task<int> WebSafeKeeperOrderBookProcessedSetAsync(
        string? pBookrfid,
        int? pOrderid)
    {
        var pbookrfidParameter = new NpgsqlParameter("@p_bookrfid", SqlNullIfEmpty(pBookrfid));
        var porderidParameter = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid));

        string sqlQuery = "SELECT * FROM public.web_safe_keeper_order_book_processed_set(@p_bookrfid, @p_orderid)";
        return Database.ExecuteSqlRawAsync(sqlQuery, pbookrfidParameter, porderidParameter);
    }

    /// <summary>
    /// Runs web_safe_keeper_order_info_get for one order id and owner guid and materializes every
    /// returned row into WebSafeKeeperOrderInfoGet_Result.
    /// </summary>
    public List<WebSafeKeeperOrderInfoGet_Result> WebSafeKeeperOrderInfoGet(
        int? pOrderid,
        Guid? pOwnerid)
    {
        var porderidParameter = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid));
        var powneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sqlQuery = "SELECT * FROM public.web_safe_keeper_order_info_get(@p_orderid, @p_ownerid)";
        // Set<T>() only works if WebSafeKeeperOrderInfoGet_Result is registered in the model, and
        // FromSqlRaw maps the function's columns to that type's properties by name, so a renamed
        // column breaks materialization. ToList executes the query immediately; an empty function
        // result gives an empty list, not null.
        return this.Set<WebSafeKeeperOrderInfoGet_Result>().FromSqlRaw(sqlQuery, porderidParameter, powneridParameter).ToList();
    }

    /// <summary>
    /// Asynchronous twin of WebSafeKeeperOrderInfoGet with the same SQL and parameter order.
    /// </summary>
    public Task<List<WebSafeKeeperOrderInfoGet_Result>> WebSafeKeeperOrderInfoGetAsync(
        int? pOrderid,
        Guid? pOwnerid)
    {
        var porderidParameter = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid));
        var powneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sqlQuery = "SELECT * FROM public.web_safe_keeper_order_info_get(@p_orderid, @p_ownerid)";
        // ToListAsync starts the query and hands back the task unawaited; the context stays busy
        // until that task completes.
        return this.Set<WebSafeKeeperOrderInfoGet_Result>().FromSqlRaw(sqlQuery, porderidParameter, powneridParameter).ToListAsync();
    }

    /// <summary>
    /// The only method here with a ref argument: newId is sent to web_safe_keeper_order_modify as
    /// the tenth argument and then overwritten from the parameter after execution. A caller passes
    /// its variable by ref and reads it afterwards.
    /// </summary>
    public int WebSafeKeeperOrderModify(
        int? pOpid,
        int? pId,
        string? pNumber,
        int? pCellnumber,
        string? pReaderrfid,
        string? pReaderfio,
        int? pStateid,
        Guid? pSafekeeperid,
        int? pLoginid,
        ref int? newId)
    {
        // The nine input arguments follow the same pattern as the other methods: SqlNullIfEmpty
        // decides the value and the placeholder position decides the function argument.
        var popidParameter = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pidParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        var pnumberParameter = new NpgsqlParameter("@p_number", SqlNullIfEmpty(pNumber));
        var pcellnumberParameter = new NpgsqlParameter("@p_cellnumber", SqlNullIfEmpty(pCellnumber));
        var preaderrfidParameter = new NpgsqlParameter("@p_readerrfid", SqlNullIfEmpty(pReaderrfid));
        var preaderfioParameter = new NpgsqlParameter("@p_readerfio", SqlNullIfEmpty(pReaderfio));
        var pstateidParameter = new NpgsqlParameter("@p_stateid", SqlNullIfEmpty(pStateid));
        var psafekeeperidParameter = new NpgsqlParameter("@p_safekeeperid", SqlNullIfEmpty(pSafekeeperid));
        var ploginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
        // Built with an object initializer instead of the two-argument constructor because it
        // needs Direction set to InputOutput, so the caller's current newId is sent as input and
        // the parameter object can receive a value back.
        var newIdParameter = new NpgsqlParameter
        {
            ParameterName = "@new_id",
            Direction = System.Data.ParameterDirection.InputOutput,
            Value = SqlNullIfEmpty(newId),
            Size = Int32.MaxValue,
        };

        // @new_id is the last placeholder, so it fills the function's tenth argument; moving it
        // would shift which argument receives the ref value.
        string sqlQuery = "SELECT * FROM public.web_safe_keeper_order_modify(@p_opid, @p_id, @p_number, @p_cellnumber, @p_readerrfid, @p_readerfio, @p_stateid, @p_safekeeperid, @p_loginid, @new_id)";
        // The int result is kept in a local instead of being returned directly, because newId must
        // still be updated from the parameter before the method returns.
        var result = Database.ExecuteSqlRaw(sqlQuery, popidParameter, pidParameter, pnumberParameter, pcellnumberParameter, preaderrfidParameter, preaderfioParameter, pstateidParameter, psafekeeperidParameter, ploginidParameter, newIdParameter);
        
        // Has to run after ExecuteSqlRaw, since only execution can change the parameter's value.
        // It receives newId by ref, so it can replace the caller's variable; a call placed before
        // execution would see only the value that was sent in.
        SqlRefResult(newIdParameter, ref newId);

        // Returns the ExecuteSqlRaw result, while the changed newId reaches the caller only
        // through the ref argument.
        return result;
    }

    /// <summary>
    /// Passes owner, library, date range, search text, sort choice, sort direction and the two
    /// row-count arguments straight to web_safe_keeper_user_history_get. The method only forwards
    /// these values; filtering, sorting and paging all happen inside the database function.
    /// </summary>
    public List<WebSafeKeeperUserHistoryGet_Result> WebSafeKeeperUserHistoryGet(
        Guid? pOwnerid,
        Guid? pLibraryid,
        DateTime? pDatestart,
        DateTime? pDateend,
        string? pSearchstring,
        int? pSortid,
        int? pSortdirection,
        int? pRowsonpage,
        int? pRowsoffset)
    {
        var powneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
        var plibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pdatestartParameter = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
        var pdateendParameter = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
        var psearchstringParameter = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
        var psortidParameter = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
        var psortdirectionParameter = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
        var prowsonpageParameter = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
        var prowsoffsetParameter = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

        // Nine placeholders in a fixed order; the owner guid comes first here, while
        // WebSafeKeepersOrdersGet puts the library guid first, so the two calls are not
        // interchangeable.
        string sqlQuery = "SELECT * FROM public.web_safe_keeper_user_history_get(@p_ownerid, @p_libraryid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
        // Rows map to WebSafeKeeperUserHistoryGet_Result by column name and the list holds
        // whatever page the function returns.
        return this.Set<WebSafeKeeperUserHistoryGet_Result>().FromSqlRaw(sqlQuery, powneridParameter, plibraryidParameter, pdatestartParameter, pdateendParameter, psearchstringParameter, psortidParameter, psortdirectionParameter, prowsonpageParameter, prowsoffsetParameter).ToList();
    }

    /// <summary>
    /// Asynchronous twin of WebSafeKeeperUserHistoryGet; the SQL text and the argument order must
    /// be kept in step with the synchronous version.
    /// </summary>
    public Task<List<WebSafeKeeperUserHistoryGet_Result>> WebSafeKeeperUserHistoryGetAsync(
        Guid? pOwnerid,
        Guid? pLibraryid,
        DateTime? pDatestart,
        DateTime? pDateend,
        string? pSearchstring,
        int? pSortid,
        int? pSortdirection,
        int? pRowsonpage,
        int? pRowsoffset)
    {
        var powneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
        var plibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pdatestartParameter = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
        var pdateendParameter = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
        var psearchstringParameter = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
        var psortidParameter = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
        var psortdirectionParameter = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
        var prowsonpageParameter = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
        var prowsoffsetParameter = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

        string sqlQuery = "SELECT * FROM public.web_safe_keeper_user_history_get(@p_ownerid, @p_libraryid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
        return this.Set<WebSafeKeeperUserHistoryGet_Result>().FromSqlRaw(sqlQuery, powneridParameter, plibraryidParameter, pdatestartParameter, pdateendParameter, psearchstringParameter, psortidParameter, psortdirectionParameter, prowsonpageParameter, prowsoffsetParameter).ToListAsync();
    }

    /// <summary>
    /// Forwards an owner guid and a master id to web_safe_keepers_by_master_id_get and materializes
    /// the rows as WebSafeKeepersByMasterIdGet_Result.
    /// </summary>
    public List<WebSafeKeepersByMasterIdGet_Result> WebSafeKeepersByMasterIdGet(
        Guid? pOwnerid,
        int? pMasterid)
    {
        var powneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
        var pmasteridParameter = new NpgsqlParameter("@p_masterid", SqlNullIfEmpty(pMasterid));

        string sqlQuery = "SELECT * FROM public.web_safe_keepers_by_master_id_get(@p_ownerid, @p_masterid)";
        return this.Set<WebSafeKeepersByMasterIdGet_Result>().FromSqlRaw(sqlQuery, powneridParameter, pmasteridParameter).ToList();
    }

    public Task<List<WebSafeKeepersByMasterIdGet_Result>> WebSafeKeepersByMasterIdGetAsync(
        Guid? pOwnerid,
        int? pMasterid)
    {
        var powneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
        var pmasteridParameter = new NpgsqlParameter("@p_masterid", SqlNullIfEmpty(pMasterid));

        string sqlQuery = "SELECT * FROM public.web_safe_keepers_by_master_id_get(@p_ownerid, @p_masterid)";
        return this.Set<WebSafeKeepersByMasterIdGet_Result>().FromSqlRaw(sqlQuery, powneridParameter, pmasteridParameter).ToListAsync();
    }

    /// <summary>
    /// Here the library guid is the first argument and the owner guid the second, the opposite of
    /// WebSafeKeeperOrderInfoGet, so swapping the C# arguments silently swaps the function's
    /// arguments.
    /// </summary>
    public List<WebSafeKeepersGet_Result> WebSafeKeepersGet(
        Guid? pLibraryid,
        Guid? pOwnerid)
    {
        var plibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var powneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sqlQuery = "SELECT * FROM public.web_safe_keepers_get(@p_libraryid, @p_ownerid)";
        return this.Set<WebSafeKeepersGet_Result>().FromSqlRaw(sqlQuery, plibraryidParameter, powneridParameter).ToList();
    }

    public Task<List<WebSafeKeepersGet_Result>> WebSafeKeepersGetAsync(
        Guid? pLibraryid,
        Guid? pOwnerid)
    {
        var plibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var powneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sqlQuery = "SELECT * FROM public.web_safe_keepers_get(@p_libraryid, @p_ownerid)";
        return this.Set<WebSafeKeepersGet_Result>().FromSqlRaw(sqlQuery, plibraryidParameter, powneridParameter).ToListAsync();
    }

    /// <summary>
    /// Same nine kinds of filter and paging values as WebSafeKeeperUserHistoryGet, but sent to
    /// web_safe_keepers_orders_get with the library guid first and the owner guid second.
    /// </summary>
    public List<WebSafeKeepersOrdersGet_Result> WebSafeKeepersOrdersGet(
        Guid? pLibraryid,
        Guid? pOwnerid,
        DateTime? pDatestart,
        DateTime? pDateend,
        string? pSearchstring,
        int? pSortid,
        int? pSortdirection,
        int? pRowsonpage,
        int? pRowsoffset)
    {
        var plibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var powneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
        var pdatestartParameter = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
        var pdateendParameter = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
        var psearchstringParameter = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
        var psortidParameter = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
        var psortdirectionParameter = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
        var prowsonpageParameter = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
        var prowsoffsetParameter = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

        // The placeholder list must match the function's argument count and order exactly, because
        // PostgreSQL picks a function overload from the number and types of the arguments.
        string sqlQuery = "SELECT * FROM public.web_safe_keepers_orders_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
        return this.Set<WebSafeKeepersOrdersGet_Result>().FromSqlRaw(sqlQuery, plibraryidParameter, powneridParameter, pdatestartParameter, pdateendParameter, psearchstringParameter, psortidParameter, psortdirectionParameter, prowsonpageParameter, prowsoffsetParameter).ToList();
    }

    /// <summary>
    /// Asynchronous twin of WebSafeKeepersOrdersGet with identical SQL; callers must await it
    /// before reusing the context.
    /// </summary>
    public Task<List<WebSafeKeepersOrdersGet_Result>> WebSafeKeepersOrdersGetAsync(
        Guid? pLibraryid,
        Guid? pOwnerid,
        DateTime? pDatestart,
        DateTime? pDateend,
        string? pSearchstring,
        int? pSortid,
        int? pSortdirection,
        int? pRowsonpage,
        int? pRowsoffset)
    {
        var plibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var powneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
        var pdatestartParameter = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
        var pdateendParameter = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
        var psearchstringParameter = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
        var psortidParameter = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
        var psortdirectionParameter = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
        var prowsonpageParameter = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
        var prowsoffsetParameter = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

        string sqlQuery = "SELECT * FROM public.web_safe_keepers_orders_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
        return this.Set<WebSafeKeepersOrdersGet_Result>().FromSqlRaw(sqlQuery, plibraryidParameter, powneridParameter, pdatestartParameter, pdateendParameter, psearchstringParameter, psortidParameter, psortdirectionParameter, prowsonpageParameter, prowsoffsetParameter).ToListAsync();
    }

    /// <summary>
    /// Takes no arguments, so no parameters are built and FromSqlRaw receives only the SQL text.
    /// The result list holds every row web_safe_keepers_orders_states_get returns.
    /// </summary>
    public List<WebSafeKeepersOrdersStatesGet_Result> WebSafeKeepersOrdersStatesGet()
    {
        string sqlQuery = "SELECT * FROM public.web_safe_keepers_orders_states_get()";
        return this.Set<WebSafeKeepersOrdersStatesGet_Result>().FromSqlRaw(sqlQuery).ToList();
    }

    public Task<List<WebSafeKeepersOrdersStatesGet_Result>> WebSafeKeepersOrdersStatesGetAsync()
    {
        string sqlQuery = "SELECT * FROM public.web_safe_keepers_orders_states_get()";
        return this.Set<WebSafeKeepersOrdersStatesGet_Result>().FromSqlRaw(sqlQuery).ToListAsync();
    }

    /// <summary>
    /// Reads web_safe_keepers_types_get without parameters into WebSafeKeepersTypesGet_Result; as
    /// with the other lookups, that type must be in the model for Set&lt;T&gt;() to work.
    /// </summary>
    public List<WebSafeKeepersTypesGet_Result> WebSafeKeepersTypesGet()
    {
        string sqlQuery = "SELECT * FROM public.web_safe_keepers_types_get()";
        return this.Set<WebSafeKeepersTypesGet_Result>().FromSqlRaw(sqlQuery).ToList();
    }

    public Task<List<WebSafeKeepersTypesGet_Result>> WebSafeKeepersTypesGetAsync()
    {
        string sqlQuery = "SELECT * FROM public.web_safe_keepers_types_get()";
        return this.Set<WebSafeKeepersTypesGet_Result>().FromSqlRaw(sqlQuery).ToListAsync();
    }

    /// <summary>
    /// Reads web_services_types_get without parameters; ToList runs the query at once, and
    /// ToListAsync in the twin below defers completion to the returned task.
    /// </summary>
    public List<WebServicesTypesGet_Result> WebServicesTypesGet()
    {
        string sqlQuery = "SELECT * FROM public.web_services_types_get()";
        return this.Set<WebServicesTypesGet_Result>().FromSqlRaw(sqlQuery).ToList();
    }

    public Task<List<WebServicesTypesGet_Result>> WebServicesTypesGetAsync()
    {
        string sqlQuery = "SELECT * FROM public.web_services_types_get()";
        return this.Set<WebServicesTypesGet_Result>().FromSqlRaw(sqlQuery).ToListAsync();
    }

    /// <summary>
    /// Forwards a station guid, search text and the two row-count arguments to
    /// web_smart_shelf_books_online_get, leaving any search and paging to the function.
    /// </summary>
    public List<WebSmartShelfBooksOnlineGet_Result> WebSmartShelfBooksOnlineGet(
        Guid? pStationid,
        string? pSearchstring,
        int? pRowsonpage,
        int? pRowsoffset)
    {
        var pstationidParameter = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid));
        var psearchstringParameter = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
        var prowsonpageParameter = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
        var prowsoffsetParameter = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

        // Four placeholders in a fixed order: station, search text, rows on page, rows offset. The
        // result rows map to WebSmartShelfBooksOnlineGet_Result by column name.
        string sqlQuery = "SELECT * FROM public.web_smart_shelf_books_online_get(@p_stationid, @p_searchstring, @p_rowsonpage, @p_rowsoffset)";
        return this.Set<WebSmartShelfBooksOnlineGet_Result>().FromSqlRaw(sqlQuery, pstationidParameter, psearchstringParameter, prowsonpageParameter, prowsoffsetParameter).ToList();
    }
}
