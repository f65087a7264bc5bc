/*
 * Exposes PostgreSQL set-returning functions in the public schema as typed methods on the EF Core
 * context, mostly in synchronous and asynchronous pairs that build the same SQL. A query method
 * wraps each argument with SqlNullIfEmpty, binds it to a named NpgsqlParameter, and runs a fixed
 * SELECT * FROM function(...) text through Set<T>().FromSqlRaw, so EF maps the returned columns
 * onto the matching _Result type and buffers every row into a list. The web_gate_modify call
 * instead goes through Database.ExecuteSqlRaw and returns its integer rather than the function's
 * rows. No state is shared between calls beyond the context itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    #region Database functions

    /// <summary>
    /// Returns the Task from ToListAsync without awaiting it, so the caller must await it before
    /// starting another operation on this context, because a DbContext does not support overlapping
    /// queries. The sort and paging values go to the SQL function unchanged; no Skip or Take is
    /// applied here, so the list holds exactly the rows the function returns.
    /// </summary>
    public Task<List<WebDesktopDevicesHistoryGet_Result>> WebDesktopDevicesHistoryGetAsync(Guid? pLibraryid, Guid? pOwnerid, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        // A new parameter object is built on every call, so no NpgsqlParameter instance is shared
        // between commands; each argument passes through SqlNullIfEmpty before it is bound.
        NpgsqlParameter parameter_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        NpgsqlParameter parameter_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
        NpgsqlParameter parameter_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
        NpgsqlParameter parameter_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
        NpgsqlParameter parameter_rowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
        NpgsqlParameter parameter_rowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

        // The SQL text is a constant and all caller values arrive only as bound parameters. The
        // placeholders are given by position to the PostgreSQL function, so their order here must
        // follow the function's signature; the order of the C# method's arguments does not matter.
        string sql = @"SELECT * FROM public.web_desktop_devices_history_get(@p_libraryid, @p_ownerid, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

        // FromSqlRaw maps result columns to the properties of WebDesktopDevicesHistoryGet_Result
        // by column name, so the function's output columns must cover every mapped property. That
        // type must also be part of this context's model, or Set<T>() fails when the query runs.
        return Set<WebDesktopDevicesHistoryGet_Result>()
            .FromSqlRaw(sql,parameter_libraryid,parameter_ownerid,parameter_sortid,parameter_sortdirection,parameter_rowsonpage,parameter_rowsoffset)
            .ToListAsync();
    }

    /// <summary>
    /// Has no parameters, so the SQL passes straight to FromSqlRaw. ToList blocks the calling
    /// thread until every row has been read.
    /// </summary>
    public List<WebDesktopDevicesTypesGet_Result> WebDesktopDevicesTypesGet()
    {
        string sql = @"SELECT * FROM public.web_desktop_devices_types_get()";

        return Set<WebDesktopDevicesTypesGet_Result>()
            .FromSqlRaw(sql)
            .ToList();
    }

    /// <summary>
    /// Builds the same SQL as WebDesktopDevicesTypesGet but returns the pending ToListAsync task.
    /// The caller must await it before this context is used again.
    /// </summary>
    public Task<List<WebDesktopDevicesTypesGet_Result>> WebDesktopDevicesTypesGetAsync()
    {
        string sql = @"SELECT * FROM public.web_desktop_devices_types_get()";

        return Set<WebDesktopDevicesTypesGet_Result>()
            .FromSqlRaw(sql)
            .ToListAsync();
    }

    /// <summary>
    /// Each of the three arguments may be null, and each goes through SqlNullIfEmpty before
    /// binding. No check here compares pStartdate with pEnddate, so an inverted range reaches the
    /// SQL function as given.
    /// </summary>
    public List<WebGateAlarmsGet_Result> WebGateAlarmsGet(Guid? pGateid, DateTime? pStartdate, DateTime? pEnddate)
    {
        NpgsqlParameter parameter_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid));
        NpgsqlParameter parameter_startdate = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate));
        NpgsqlParameter parameter_enddate = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate));

        // The order of the arguments matches web_gate_alarms_get: gate id, then start date, then
        // end date.
        string sql = @"SELECT * FROM public.web_gate_alarms_get(@p_gateid, @p_startdate, @p_enddate)";

        return Set<WebGateAlarmsGet_Result>()
            .FromSqlRaw(sql,parameter_gateid,parameter_startdate,parameter_enddate)
            .ToList();
    }

    /// <summary>
    /// The asynchronous twin of WebGateAlarmsGet, with identical parameters and SQL. Keep the two
    /// in step when the signature of the SQL function changes.
    /// </summary>
    public Task<List<WebGateAlarmsGet_Result>> WebGateAlarmsGetAsync(Guid? pGateid, DateTime? pStartdate, DateTime? pEnddate)
    {
        NpgsqlParameter parameter_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid));
        NpgsqlParameter parameter_startdate = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate));
        NpgsqlParameter parameter_enddate = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate));

        string sql = @"SELECT * FROM public.web_gate_alarms_get(@p_gateid, @p_startdate, @p_enddate)";

        return Set<WebGateAlarmsGet_Result>()
            .FromSqlRaw(sql,parameter_gateid,parameter_startdate,parameter_enddate)
            .ToListAsync();
    }

    /// <summary>
    /// Uses the same gate id and start and end date arguments as the alarms query, but calls
    /// web_gate_counters_get and maps the rows onto WebGateCountersGet_Result.
    /// </summary>
    public List<WebGateCountersGet_Result> WebGateCountersGet(Guid? pGateid, DateTime? pStartdate, DateTime? pEnddate)
    {
        NpgsqlParameter parameter_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid));
        NpgsqlParameter parameter_startdate = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate));
        NpgsqlParameter parameter_enddate = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate));

        string sql = @"SELECT * FROM public.web_gate_counters_get(@p_gateid, @p_startdate, @p_enddate)";

        return Set<WebGateCountersGet_Result>()
            .FromSqlRaw(sql,parameter_gateid,parameter_startdate,parameter_enddate)
            .ToList();
    }

    /// <summary>
    /// The asynchronous form of WebGateCountersGet. It returns the ToListAsync task without
    /// awaiting it.
    /// </summary>
    public Task<List<WebGateCountersGet_Result>> WebGateCountersGetAsync(Guid? pGateid, DateTime? pStartdate, DateTime? pEnddate)
    {
        NpgsqlParameter parameter_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid));
        NpgsqlParameter parameter_startdate = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate));
        NpgsqlParameter parameter_enddate = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate));

        string sql = @"SELECT * FROM public.web_gate_counters_get(@p_gateid, @p_startdate, @p_enddate)";

        return Set<WebGateCountersGet_Result>()
            .FromSqlRaw(sql,parameter_gateid,parameter_startdate,parameter_enddate)
            .ToListAsync();
    }

    /// <summary>
    /// Takes eight arguments, bound in the order the SQL function expects: gate, date range, search
    /// text, sort column, sort direction, page size and offset. The paging values are not applied
    /// in C#, so a call with pRowsonpage = 20 and pRowsoffset = 40 returns whatever rows the
    /// function yields for those two inputs.
    /// </summary>
    public List<WebGateHistoryGet_Result> WebGateHistoryGet(Guid? pGateid, DateTime? pDatestart, DateTime? pDateend, string pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        NpgsqlParameter parameter_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid));
        NpgsqlParameter parameter_datestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
        NpgsqlParameter parameter_dateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
        // Only the search string is a reference type among these arguments. A null string and an
        // empty string both pass through SqlNullIfEmpty before binding.
        NpgsqlParameter parameter_searchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
        NpgsqlParameter parameter_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
        NpgsqlParameter parameter_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
        NpgsqlParameter parameter_rowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
        NpgsqlParameter parameter_rowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

        // The text runs without anything composed on top of it, so it reaches PostgreSQL as
        // written, with the eight placeholders in this order.
        string sql = @"SELECT * FROM public.web_gate_history_get(@p_gateid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

        return Set<WebGateHistoryGet_Result>()
            .FromSqlRaw(sql,parameter_gateid,parameter_datestart,parameter_dateend,parameter_searchstring,parameter_sortid,parameter_sortdirection,parameter_rowsonpage,parameter_rowsoffset)
            .ToList();
    }

    /// <summary>
    /// The asynchronous twin of WebGateHistoryGet. Its parameter list and SQL must stay identical
    /// to the synchronous version.
    /// </summary>
    public Task<List<WebGateHistoryGet_Result>> WebGateHistoryGetAsync(Guid? pGateid, DateTime? pDatestart, DateTime? pDateend, string pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        NpgsqlParameter parameter_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid));
        NpgsqlParameter parameter_datestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
        NpgsqlParameter parameter_dateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
        NpgsqlParameter parameter_searchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));
        NpgsqlParameter parameter_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
        NpgsqlParameter parameter_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
        NpgsqlParameter parameter_rowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
        NpgsqlParameter parameter_rowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

        string sql = @"SELECT * FROM public.web_gate_history_get(@p_gateid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

        return Set<WebGateHistoryGet_Result>()
            .FromSqlRaw(sql,parameter_gateid,parameter_datestart,parameter_dateend,parameter_searchstring,parameter_sortid,parameter_sortdirection,parameter_rowsonpage,parameter_rowsoffset)
            .ToListAsync();
    }

    /// <summary>
    /// Uses ExecuteSqlRaw instead of a mapped Set&lt;T&gt;(), so any rows or value that
    /// web_gate_modify returns are never read. The int returned is the affected-row count reported
    /// for the command, not a result of the function itself.
    /// </summary>
    public int WebGateModify(Guid? pId, string pName, string pIp, int? pPort, int? pTypeid, int? pCfgtypeid, Guid? pLibraryid, string pCountername, string pCounterip, int? pCounterport)
    {
        NpgsqlParameter parameter_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        // The string arguments for name, IP and counter name and IP go through SqlNullIfEmpty in
        // the same way as the nullable value-type arguments.
        NpgsqlParameter parameter_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        NpgsqlParameter parameter_ip = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp));
        NpgsqlParameter parameter_port = new NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort));
        NpgsqlParameter parameter_typeid = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid));
        NpgsqlParameter parameter_cfgtypeid = new NpgsqlParameter("@p_cfgtypeid", SqlNullIfEmpty(pCfgtypeid));
        NpgsqlParameter parameter_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        NpgsqlParameter parameter_countername = new NpgsqlParameter("@p_countername", SqlNullIfEmpty(pCountername));
        NpgsqlParameter parameter_counterip = new NpgsqlParameter("@p_counterip", SqlNullIfEmpty(pCounterip));
        NpgsqlParameter parameter_counterport = new NpgsqlParameter("@p_counterport", SqlNullIfEmpty(pCounterport));

        // There are ten placeholders, given by position in the order of the web_gate_modify
        // signature. In particular, the counter fields come after the library id.
        string sql = @"SELECT * FROM public.web_gate_modify(@p_id, @p_name, @p_ip, @p_port, @p_typeid, @p_cfgtypeid, @p_libraryid, @p_countername, @p_counterip, @p_counterport)";

        // The command runs at once on the context's connection. No SaveChanges is involved, so the
        // change tracker is not updated by this call.
        return Database.ExecuteSqlRaw(sql,parameter_id,parameter_name,parameter_ip,parameter_port,parameter_typeid,parameter_cfgtypeid,parameter_libraryid,parameter_countername,parameter_counterip,parameter_counterport);
    }

    /// <summary>
    /// The asynchronous version of WebGateModify. It returns the ExecuteSqlRawAsync task, which
    /// gives the same affected-row count once it has been awaited.
    /// </summary>
    public Task<int> WebGateModifyAsync(Guid? pId, string pName, string pIp, int? pPort, int? pTypeid, int? pCfgtypeid, Guid? pLibraryid, string pCountername, string pCounterip, int? pCounterport)
    {
        NpgsqlParameter parameter_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        NpgsqlParameter parameter_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        NpgsqlParameter parameter_ip = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp));
        NpgsqlParameter parameter_port = new NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort));
        NpgsqlParameter parameter_typeid = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid));
        NpgsqlParameter parameter_cfgtypeid = new NpgsqlParameter("@p_cfgtypeid", SqlNullIfEmpty(pCfgtypeid));
        NpgsqlParameter parameter_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        NpgsqlParameter parameter_countername = new NpgsqlParameter("@p_countername", SqlNullIfEmpty(pCountername));
        NpgsqlParameter parameter_counterip = new NpgsqlParameter("@p_counterip", SqlNullIfEmpty(pCounterip));
        NpgsqlParameter parameter_counterport = new NpgsqlParameter("@p_counterport", SqlNullIfEmpty(pCounterport));

        string sql = @"SELECT * FROM public.web_gate_modify(@p_id, @p_name, @p_ip, @p_port, @p_typeid, @p_cfgtypeid, @p_libraryid, @p_countername, @p_counterip, @p_counterport)";

        return Database.ExecuteSqlRawAsync(sql,parameter_id,parameter_name,parameter_ip,parameter_port,parameter_typeid,parameter_cfgtypeid,parameter_libraryid,parameter_countername,parameter_counterip,parameter_counterport);
    }

    /// <summary>
    /// Here pFilterid sits between pSortid and pSortdirection, both in the C# signature and in the
    /// SQL. Any change to the order has to be made in the SQL text to match the function.
    /// </summary>
    public List<WebGateMonitoringGet_Result> WebGateMonitoringGet(Guid? pGateid, DateTime? pDatestart, DateTime? pDateend, int? pSortid, int? pFilterid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        NpgsqlParameter parameter_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid));
        NpgsqlParameter parameter_datestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
        NpgsqlParameter parameter_dateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
        NpgsqlParameter parameter_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
        NpgsqlParameter parameter_filterid = new NpgsqlParameter("@p_filterid", SqlNullIfEmpty(pFilterid));
        NpgsqlParameter parameter_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
        NpgsqlParameter parameter_rowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
        NpgsqlParameter parameter_rowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

        // The argument order matches web_gate_monitoring_get: gate, start, end, sort id, filter
        // id, sort direction, page size and offset.
        string sql = @"SELECT * FROM public.web_gate_monitoring_get(@p_gateid, @p_datestart, @p_dateend, @p_sortid, @p_filterid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

        return Set<WebGateMonitoringGet_Result>()
            .FromSqlRaw(sql,parameter_gateid,parameter_datestart,parameter_dateend,parameter_sortid,parameter_filterid,parameter_sortdirection,parameter_rowsonpage,parameter_rowsoffset)
            .ToList();
    }

    /// <summary>
    /// The asynchronous twin of WebGateMonitoringGet. It returns the task from ToListAsync without
    /// awaiting it.
    /// </summary>
    public Task<List<WebGateMonitoringGet_Result>> WebGateMonitoringGetAsync(Guid? pGateid, DateTime? pDatestart, DateTime? pDateend, int? pSortid, int? pFilterid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        NpgsqlParameter parameter_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid));
        NpgsqlParameter parameter_datestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
        NpgsqlParameter parameter_dateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
        NpgsqlParameter parameter_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
        NpgsqlParameter parameter_filterid = new NpgsqlParameter("@p_filterid", SqlNullIfEmpty(pFilterid));
        NpgsqlParameter parameter_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
        NpgsqlParameter parameter_rowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
        NpgsqlParameter parameter_rowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

        string sql = @"SELECT * FROM public.web_gate_monitoring_get(@p_gateid, @p_datestart, @p_dateend, @p_sortid, @p_filterid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

        return Set<WebGateMonitoringGet_Result>()
            .FromSqlRaw(sql,parameter_gateid,parameter_datestart,parameter_dateend,parameter_sortid,parameter_filterid,parameter_sortdirection,parameter_rowsonpage,parameter_rowsoffset)
            .ToListAsync();
    }

    /// <summary>
    /// Both filters are optional Guids, and each is passed through SqlNullIfEmpty. The library id
    /// and owner id are then bound positionally to web_gates_get.
    /// </summary>
    public List<WebGatesGet_Result> WebGatesGet(Guid? pLibraryid, Guid? pOwnerid)
    {
        NpgsqlParameter parameter_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        NpgsqlParameter parameter_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = @"SELECT * FROM public.web_gates_get(@p_libraryid, @p_ownerid)";

        return Set<WebGatesGet_Result>()
            .FromSqlRaw(sql,parameter_libraryid,parameter_ownerid)
            .ToList();
    }

    /// <summary>
    /// The asynchronous form of WebGatesGet, with the same two arguments and the same SQL text.
    /// </summary>
    public Task<List<WebGatesGet_Result>> WebGatesGetAsync(Guid? pLibraryid, Guid? pOwnerid)
    {
        NpgsqlParameter parameter_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        NpgsqlParameter parameter_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = @"SELECT * FROM public.web_gates_get(@p_libraryid, @p_ownerid)";

        return Set<WebGatesGet_Result>()
            .FromSqlRaw(sql,parameter_libraryid,parameter_ownerid)
            .ToListAsync();
    }

    /// <summary>
    /// Has no arguments. It reads the full result of web_gates_types_get into a list on the calling
    /// thread.
    /// </summary>
    public List<WebGatesTypesGet_Result> WebGatesTypesGet()
    {
        string sql = @"SELECT * FROM public.web_gates_types_get()";

        return Set<WebGatesTypesGet_Result>()
            .FromSqlRaw(sql)
            .ToList();
    }

    /// <summary>
    /// The asynchronous form of WebGatesTypesGet. The caller must await it before this context is
    /// used again.
    /// </summary>
    public Task<List<WebGatesTypesGet_Result>> WebGatesTypesGetAsync()
    {
        string sql = @"SELECT * FROM public.web_gates_types_get()";

        return Set<WebGatesTypesGet_Result>()
            .FromSqlRaw(sql)
            .ToListAsync();
    }

    /// <summary>
    /// Combines library, station, date range, a nullable boolean request type and a search string.
    /// All six are bound by name and passed to web_gpt_get_analytics in the order shown in the SQL.
    /// </summary>
    public List<WebGptGetAnalytics_Result> WebGptGetAnalytics(Guid? pLibraryid, Guid? pStationid, DateTime? pStartdate, DateTime? pEnddate, bool? pRequesttype, string pSearchstring)
    {
        NpgsqlParameter parameter_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        NpgsqlParameter parameter_stationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid));
        NpgsqlParameter parameter_startdate = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate));
        NpgsqlParameter parameter_enddate = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate));
        // pRequesttype is a nullable bool, so true, false and null each reach SqlNullIfEmpty as
        // distinct inputs.
        NpgsqlParameter parameter_requesttype = new NpgsqlParameter("@p_requesttype", SqlNullIfEmpty(pRequesttype));
        NpgsqlParameter parameter_searchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));

        string sql = @"SELECT * FROM public.web_gpt_get_analytics(@p_libraryid, @p_stationid, @p_startdate, @p_enddate, @p_requesttype, @p_searchstring)";

        return Set<WebGptGetAnalytics_Result>()
            .FromSqlRaw(sql,parameter_libraryid,parameter_stationid,parameter_startdate,parameter_enddate,parameter_requesttype,parameter_searchstring)
            .ToList();
    }

    /// <summary>
    /// The asynchronous twin of WebGptGetAnalytics. Its six parameters and SQL must stay the same
    /// as the synchronous version.
    /// </summary>
    public Task<List<WebGptGetAnalytics_Result>> WebGptGetAnalyticsAsync(Guid? pLibraryid, Guid? pStationid, DateTime? pStartdate, DateTime? pEnddate, bool? pRequesttype, string pSearchstring)
    {
        NpgsqlParameter parameter_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        NpgsqlParameter parameter_stationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid));
        NpgsqlParameter parameter_startdate = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate));
        NpgsqlParameter parameter_enddate = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate));
        NpgsqlParameter parameter_requesttype = new NpgsqlParameter("@p_requesttype", SqlNullIfEmpty(pRequesttype));
        NpgsqlParameter parameter_searchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring));

        string sql = @"SELECT * FROM public.web_gpt_get_analytics(@p_libraryid, @p_stationid, @p_startdate, @p_enddate, @p_requesttype, @p_searchstring)";

        return Set<WebGptGetAnalytics_Result>()
            .FromSqlRaw(sql,parameter_libraryid,parameter_stationid,parameter_startdate,parameter_enddate,parameter_requesttype,parameter_searchstring)
            .ToListAsync();
    }

    /// <summary>
    /// Has no parameters. It maps every row from web_gpt_get_languages onto
    /// WebGptGetLanguages_Result.
    /// </summary>
    public List<WebGptGetLanguages_Result> WebGptGetLanguages()
    {
        string sql = @"SELECT * FROM public.web_gpt_get_languages()";

        return Set<WebGptGetLanguages_Result>()
            .FromSqlRaw(sql)
            .ToList();
    }

    /// <summary>
    /// The asynchronous form of WebGptGetLanguages. It returns the ToListAsync task directly.
    /// </summary>
    public Task<List<WebGptGetLanguages_Result>> WebGptGetLanguagesAsync()
    {
        string sql = @"SELECT * FROM public.web_gpt_get_languages()";

        return Set<WebGptGetLanguages_Result>()
            .FromSqlRaw(sql)
            .ToListAsync();
    }

    /// <summary>
    /// Binds the library id and an integer template id in that order. This method exists only in a
    /// synchronous form, so ToList blocks until web_gpt_get_template_stations has returned every
    /// row.
    /// </summary>
    public List<WebGptGetTemplateStations_Result> WebGptGetTemplateStations(Guid? pLibraryid, int? pTemplateid)
    {
        NpgsqlParameter parameter_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        NpgsqlParameter parameter_templateid = new NpgsqlParameter("@p_templateid", SqlNullIfEmpty(pTemplateid));

        string sql = @"SELECT * FROM public.web_gpt_get_template_stations(@p_libraryid, @p_templateid)";

        return Set<WebGptGetTemplateStations_Result>()
            .FromSqlRaw(sql,parameter_libraryid,parameter_templateid)
            .ToList();
    }

    #endregion
}
