/*
 * Exposes PostgreSQL functions in the public schema as typed methods on the EF Core context,
 * mostly as sync/async pairs. Each argument becomes a named NpgsqlParameter whose value is passed
 * through SqlNullIfEmpty with null as the second argument, and the parameter names are embedded in
 * a fixed "SELECT * FROM function(...)" string. Read methods run that string through FromSqlRaw on
 * Set<T>() of a result type and materialize the rows into a List. Modify methods run it through
 * Database.ExecuteSqlRaw and return the int it reports. The methods share no state beyond the
 * context itself, so they may be called in any order, though, as with any DbContext, not
 * concurrently on one instance.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System.Data;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Sends seven filter values to web_kpi_report_services_get. EF Core maps the returned columns
    /// onto WebKpiReportServicesGet_Result by column name, so that type must be part of the model
    /// and its mapped columns must match what the function returns. The query runs when ToList is
    /// called, and an empty result yields an empty list.
    /// </summary>
    public List<WebKpiReportServicesGet_Result> WebKpiReportServicesGet(Guid? pLibraryid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, string pSearchstring, int? pSortid, int? pSortdirection)
    {
        // Each parameter name carries the @ prefix and must match its placeholder in the SQL
        // string exactly, or the placeholder is left without a value.
        var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var p_datestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var p_dateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        // The search text travels as a bound parameter value, not as part of the SQL text.
        var p_searchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
        var p_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
        var p_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));

        // The function is called positionally, so the placeholder order here is the order in which
        // the database function receives its arguments. Reordering two same-typed placeholders,
        // such as the two Guids or the two dates, still runs but swaps their meaning.
        var sql = "SELECT * FROM public.web_kpi_report_services_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection)";
        // FromSqlRaw replaces the set's default query with the function call, and ToList executes
        // it synchronously on the calling thread.
        return Set<WebKpiReportServicesGet_Result>()
            .FromSqlRaw(sql,
                p_libraryid,
                p_ownerid,
                p_datestart,
                p_dateend,
                p_searchstring,
                p_sortid,
                p_sortdirection)
            .ToList();
    }
    /// <summary>
    /// Async twin of WebKpiReportServicesGet with identical parameters and SQL. The two build their
    /// parameters separately, so a change to the function's signature has to be made in both.
    /// </summary>
    public async Task<List<WebKpiReportServicesGet_Result>> WebKpiReportServicesGetAsync(Guid? pLibraryid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, string pSearchstring, int? pSortid, int? pSortdirection)
    {
        var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var p_datestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var p_dateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        var p_searchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
        var p_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
        var p_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));

        var sql = "SELECT * FROM public.web_kpi_report_services_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_searchstring, @p_sortid, @p_sortdirection)";
        // ToListAsync runs the query without blocking the caller. No other operation may start on
        // this context until the awaited task completes.
        return await Set<WebKpiReportServicesGet_Result>()
            .FromSqlRaw(sql,
                p_libraryid,
                p_ownerid,
                p_datestart,
                p_dateend,
                p_searchstring,
                p_sortid,
                p_sortdirection)
            .ToListAsync();
    }

    /// <summary>
    /// Calls web_kpi_service_modify with six inputs plus newId, which is sent in and can also come
    /// back. The return value is whatever ExecuteSqlRaw reports for the statement, separate from
    /// newId.
    /// </summary>
    public int WebKpiServiceModify(int? pId, string pName, int? pTypeid, bool? pIsauthrequired, bool? pIsdeleted, Guid? pLibraryid, ref int? newId)
    {
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var p_typeid = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
        var p_isauthrequired = new NpgsqlParameter("@p_isauthrequired", SqlNullIfEmpty(pIsauthrequired, null));
        var p_isdeleted = new NpgsqlParameter("@p_isdeleted", SqlNullIfEmpty(pIsdeleted, null));
        var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        // The value given to the constructor is overwritten by the Value set in the initializer,
        // so what is sent is newId after SqlNullIfEmpty. InputOutput lets the parameter both send
        // that value and receive one.
        var new_id = new NpgsqlParameter("@new_id", newId) { Direction = ParameterDirection.InputOutput, Value = SqlNullIfEmpty(newId, null), Size = int.MaxValue };

        // Because this SELECT goes through ExecuteSqlRaw instead of FromSqlRaw, no rows the
        // function returns are read into objects here.
        var sql = "SELECT * FROM public.web_kpi_service_modify(@p_id, @p_name, @p_typeid, @p_isauthrequired, @p_isdeleted, @p_libraryid, @new_id)";
        var result = this.Database.ExecuteSqlRaw(sql,
            p_id,
            p_name,
            p_typeid,
            p_isauthrequired,
            p_isdeleted,
            p_libraryid,
            new_id);
        // This call has to follow ExecuteSqlRaw, so that SqlRefResult receives new_id and the
        // caller's newId by reference only after the statement has finished.
        SqlRefResult<int?>(new_id, ref newId);
        return result;
    }
    /// <summary>
    /// Reads web_kpi_services_count_by_employee_get for a single login id and maps each row to
    /// WebKpiServicesCountByEmployeeGet_Result.
    /// </summary>
    public List<WebKpiServicesCountByEmployeeGet_Result> WebKpiServicesCountByEmployeeGet(int? pLoginid)
    {
        var p_loginid = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));

        var sql = "SELECT * FROM public.web_kpi_services_count_by_employee_get(@p_loginid)";
        return Set<WebKpiServicesCountByEmployeeGet_Result>()
            .FromSqlRaw(sql,
                p_loginid)
            .ToList();
    }
    /// <summary>
    /// Async twin of WebKpiServicesCountByEmployeeGet, with the same parameter and SQL.
    /// </summary>
    public async Task<List<WebKpiServicesCountByEmployeeGet_Result>> WebKpiServicesCountByEmployeeGetAsync(int? pLoginid)
    {
        var p_loginid = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));

        var sql = "SELECT * FROM public.web_kpi_services_count_by_employee_get(@p_loginid)";
        return await Set<WebKpiServicesCountByEmployeeGet_Result>()
            .FromSqlRaw(sql,
                p_loginid)
            .ToListAsync();
    }

    public List<WebKpiServicesGet_Result> WebKpiServicesGet(Guid? pLibraryId, string pSearchString, Guid? pOwnerId)
    {
        var p_library_id = new NpgsqlParameter("@p_library_id", SqlNullIfEmpty(pLibraryId, null));
        var p_search_string = new NpgsqlParameter("@p_search_string", SqlNullIfEmpty(pSearchString, null));
        var p_owner_id = new NpgsqlParameter("@p_owner_id", SqlNullIfEmpty(pOwnerId, null));

        // Library comes first and owner last here, the reverse of the owner-before-library order
        // in web_kpi_report_services_get, so the two functions cannot share one argument list.
        var sql = "SELECT * FROM public.web_kpi_services_get(@p_library_id, @p_search_string, @p_owner_id)";
        return Set<WebKpiServicesGet_Result>()
            .FromSqlRaw(sql,
                p_library_id,
                p_search_string,
                p_owner_id)
            .ToList();
    }
    /// <summary>
    /// Async twin of WebKpiServicesGet. Keep its names and placeholder order in step with the sync
    /// version.
    /// </summary>
    public async Task<List<WebKpiServicesGet_Result>> WebKpiServicesGetAsync(Guid? pLibraryId, string pSearchString, Guid? pOwnerId)
    {
        var p_library_id = new NpgsqlParameter("@p_library_id", SqlNullIfEmpty(pLibraryId, null));
        var p_search_string = new NpgsqlParameter("@p_search_string", SqlNullIfEmpty(pSearchString, null));
        var p_owner_id = new NpgsqlParameter("@p_owner_id", SqlNullIfEmpty(pOwnerId, null));

        var sql = "SELECT * FROM public.web_kpi_services_get(@p_library_id, @p_search_string, @p_owner_id)";
        return await Set<WebKpiServicesGet_Result>()
            .FromSqlRaw(sql,
                p_library_id,
                p_search_string,
                p_owner_id)
            .ToListAsync();
    }

    /// <summary>
    /// Takes no arguments, so FromSqlRaw receives the SQL alone and returns every row
    /// web_kpi_services_types_get yields.
    /// </summary>
    public List<WebKpiServicesTypesGet_Result> WebKpiServicesTypesGet()
    {

        var sql = "SELECT * FROM public.web_kpi_services_types_get()";
        return Set<WebKpiServicesTypesGet_Result>()
            .FromSqlRaw(sql)
            .ToList();
    }
    /// <summary>
    /// Async twin of WebKpiServicesTypesGet.
    /// </summary>
    public async Task<List<WebKpiServicesTypesGet_Result>> WebKpiServicesTypesGetAsync()
    {

        var sql = "SELECT * FROM public.web_kpi_services_types_get()";
        return await Set<WebKpiServicesTypesGet_Result>()
            .FromSqlRaw(sql)
            .ToListAsync();
    }

    /// <summary>
    /// Here the ref argument pNewId comes before pOwnerId, both in the C# signature and in the SQL
    /// call, whereas in WebKpiServiceModify the ref argument is last. Callers passing arguments by
    /// position need to watch this difference.
    /// </summary>
    public int WebLibReaderModify(int? pOpId, int? pReaderId, string pName, string pAbisCode, string pRfidCode, string pSerialNumber, string pEmail, ref int? pNewId, Guid? pOwnerId)
    {
        var p_op_id = new NpgsqlParameter("@p_op_id", SqlNullIfEmpty(pOpId, null));
        var p_reader_id = new NpgsqlParameter("@p_reader_id", SqlNullIfEmpty(pReaderId, null));
        var p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var p_abis_code = new NpgsqlParameter("@p_abis_code", SqlNullIfEmpty(pAbisCode, null));
        var p_rfid_code = new NpgsqlParameter("@p_rfid_code", SqlNullIfEmpty(pRfidCode, null));
        var p_serial_number = new NpgsqlParameter("@p_serial_number", SqlNullIfEmpty(pSerialNumber, null));
        var p_email = new NpgsqlParameter("@p_email", SqlNullIfEmpty(pEmail, null));
        // Same InputOutput setup as new_id in WebKpiServiceModify: the Value in the initializer
        // replaces the one passed to the constructor.
        var p_new_id = new NpgsqlParameter("@p_new_id", pNewId) { Direction = ParameterDirection.InputOutput, Value = SqlNullIfEmpty(pNewId, null), Size = int.MaxValue };
        var p_owner_id = new NpgsqlParameter("@p_owner_id", SqlNullIfEmpty(pOwnerId, null));

        // There are nine placeholders, and @p_new_id is the eighth. The function receives them in
        // exactly this order.
        var sql = "SELECT * FROM public.web_lib_reader_modify(@p_op_id, @p_reader_id, @p_name, @p_abis_code, @p_rfid_code, @p_serial_number, @p_email, @p_new_id, @p_owner_id)";
        var result = this.Database.ExecuteSqlRaw(sql,
            p_op_id,
            p_reader_id,
            p_name,
            p_abis_code,
            p_rfid_code,
            p_serial_number,
            p_email,
            p_new_id,
            p_owner_id);
        // Runs only after ExecuteSqlRaw returns, passing p_new_id and the caller's pNewId by
        // reference to SqlRefResult.
        SqlRefResult<int?>(p_new_id, ref pNewId);
        return result;
    }
    /// <summary>
    /// The sort id, sort direction, rows-on-page and rows-offset values are passed straight through
    /// as ints. No range checks happen on the C# side, so a null or negative value reaches
    /// web_lib_readers_get as SqlNullIfEmpty leaves it, and the function alone decides how rows are
    /// ordered and sliced.
    /// </summary>
    public List<WebLibReadersGet_Result> WebLibReadersGet(Guid? pOwnerid, string pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var p_searchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
        var p_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
        var p_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
        var p_rowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
        var p_rowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

        var sql = "SELECT * FROM public.web_lib_readers_get(@p_ownerid, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
        return Set<WebLibReadersGet_Result>()
            .FromSqlRaw(sql,
                p_ownerid,
                p_searchstring,
                p_sortid,
                p_sortdirection,
                p_rowsonpage,
                p_rowsoffset)
            .ToList();
    }
    /// <summary>
    /// Async twin of WebLibReadersGet. Its six parameters and their placeholder order must stay
    /// identical to the sync version's.
    /// </summary>
    public async Task<List<WebLibReadersGet_Result>> WebLibReadersGetAsync(Guid? pOwnerid, string pSearchstring, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
    {
        var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var p_searchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
        var p_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
        var p_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
        var p_rowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
        var p_rowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

        var sql = "SELECT * FROM public.web_lib_readers_get(@p_ownerid, @p_searchstring, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
        return await Set<WebLibReadersGet_Result>()
            .FromSqlRaw(sql,
                p_ownerid,
                p_searchstring,
                p_sortid,
                p_sortdirection,
                p_rowsonpage,
                p_rowsoffset)
            .ToListAsync();
    }

    /// <summary>
    /// Reads web_libraries_get for one owner id and maps each row to WebLibrariesGet_Result.
    /// </summary>
    public List<WebLibrariesGet_Result> WebLibrariesGet(Guid? pOwnerid)
    {
        var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = "SELECT * FROM public.web_libraries_get(@p_ownerid)";
        return Set<WebLibrariesGet_Result>()
            .FromSqlRaw(sql,
                p_ownerid)
            .ToList();
    }
    /// <summary>
    /// Async twin of WebLibrariesGet.
    /// </summary>
    public async Task<List<WebLibrariesGet_Result>> WebLibrariesGetAsync(Guid? pOwnerid)
    {
        var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = "SELECT * FROM public.web_libraries_get(@p_ownerid)";
        return await Set<WebLibrariesGet_Result>()
            .FromSqlRaw(sql,
                p_ownerid)
            .ToListAsync();
    }

    /// <summary>
    /// Reads web_login_access_get for one login id. The rows map to WebLoginAccessGet_Result, whose
    /// columns must match the function's output by name.
    /// </summary>
    public List<WebLoginAccessGet_Result> WebLoginAccessGet(int? pLoginid)
    {
        var p_loginid = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));

        var sql = "SELECT * FROM public.web_login_access_get(@p_loginid)";
        return Set<WebLoginAccessGet_Result>()
            .FromSqlRaw(sql,
                p_loginid)
            .ToList();
    }
    /// <summary>
    /// Async twin of WebLoginAccessGet.
    /// </summary>
    public async Task<List<WebLoginAccessGet_Result>> WebLoginAccessGetAsync(int? pLoginid)
    {
        var p_loginid = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));

        var sql = "SELECT * FROM public.web_login_access_get(@p_loginid)";
        return await Set<WebLoginAccessGet_Result>()
            .FromSqlRaw(sql,
                p_loginid)
            .ToListAsync();
    }

    /// <summary>
    /// Sends one login id and fourteen nullable flags to web_login_access_modify and returns the
    /// int from ExecuteSqlRaw. None of the arguments carries a value back. Any flag may be null,
    /// and what a null flag means is decided by the function.
    /// </summary>
    public int WebLoginAccessModify(int? pLoginid, bool? pIsviewmonitoring, bool? pIsvieweas, bool? pIsviewsafekeepers, bool? pIsviewstations, bool? pIsviewsmartshelves, bool? pIsviewdesktopreaders, bool? pIsviewacs, bool? pIsviewlibrarian, bool? pIsviewbookkeeping, bool? pIsviewreports, bool? pIsviewkpiAnalytic, bool? pIsviewfacedetect, bool? pIsviewusers, bool? pIsviewsettings)
    {
        var p_loginid = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));
        var p_isviewmonitoring = new NpgsqlParameter("@p_isviewmonitoring", SqlNullIfEmpty(pIsviewmonitoring, null));
        var p_isvieweas = new NpgsqlParameter("@p_isvieweas", SqlNullIfEmpty(pIsvieweas, null));
        var p_isviewsafekeepers = new NpgsqlParameter("@p_isviewsafekeepers", SqlNullIfEmpty(pIsviewsafekeepers, null));
        var p_isviewstations = new NpgsqlParameter("@p_isviewstations", SqlNullIfEmpty(pIsviewstations, null));
        var p_isviewsmartshelves = new NpgsqlParameter("@p_isviewsmartshelves", SqlNullIfEmpty(pIsviewsmartshelves, null));
        var p_isviewdesktopreaders = new NpgsqlParameter("@p_isviewdesktopreaders", SqlNullIfEmpty(pIsviewdesktopreaders, null));
        var p_isviewacs = new NpgsqlParameter("@p_isviewacs", SqlNullIfEmpty(pIsviewacs, null));
        var p_isviewlibrarian = new NpgsqlParameter("@p_isviewlibrarian", SqlNullIfEmpty(pIsviewlibrarian, null));
        var p_isviewbookkeeping = new NpgsqlParameter("@p_isviewbookkeeping", SqlNullIfEmpty(pIsviewbookkeeping, null));
        var p_isviewreports = new NpgsqlParameter("@p_isviewreports", SqlNullIfEmpty(pIsviewreports, null));
        // The C# argument is named pIsviewkpiAnalytic while the database parameter is
        // p_isviewkpi_analytic, so a search by one name won't find the other.
        var p_isviewkpi_analytic = new NpgsqlParameter("@p_isviewkpi_analytic", SqlNullIfEmpty(pIsviewkpiAnalytic, null));
        var p_isviewfacedetect = new NpgsqlParameter("@p_isviewfacedetect", SqlNullIfEmpty(pIsviewfacedetect, null));
        var p_isviewusers = new NpgsqlParameter("@p_isviewusers", SqlNullIfEmpty(pIsviewusers, null));
        var p_isviewsettings = new NpgsqlParameter("@p_isviewsettings", SqlNullIfEmpty(pIsviewsettings, null));

        // There are fifteen positional arguments. All fourteen flags share the bool? type, so if
        // the order here drifts from the function's declaration, the call still compiles and runs
        // but sets the wrong permission. For example, swapping @p_isviewusers and
        // @p_isviewsettings would grant one view in place of the other.
        var sql = "SELECT * FROM public.web_login_access_modify(@p_loginid, @p_isviewmonitoring, @p_isvieweas, @p_isviewsafekeepers, @p_isviewstations, @p_isviewsmartshelves, @p_isviewdesktopreaders, @p_isviewacs, @p_isviewlibrarian, @p_isviewbookkeeping, @p_isviewreports, @p_isviewkpi_analytic, @p_isviewfacedetect, @p_isviewusers, @p_isviewsettings)";
        return this.Database.ExecuteSqlRaw(sql,
            p_loginid,
            p_isviewmonitoring,
            p_isvieweas,
            p_isviewsafekeepers,
            p_isviewstations,
            p_isviewsmartshelves,
            p_isviewdesktopreaders,
            p_isviewacs,
            p_isviewlibrarian,
            p_isviewbookkeeping,
            p_isviewreports,
            p_isviewkpi_analytic,
            p_isviewfacedetect,
            p_isviewusers,
            p_isviewsettings);
    }
    /// <summary>
    /// Async twin of WebLoginAccessModify using ExecuteSqlRawAsync. Its fifteen parameters and
    /// their order must be kept identical to the sync version's.
    /// </summary>
    public async Task<int> WebLoginAccessModifyAsync(int? pLoginid, bool? pIsviewmonitoring, bool? pIsvieweas, bool? pIsviewsafekeepers, bool? pIsviewstations, bool? pIsviewsmartshelves, bool? pIsviewdesktopreaders, bool? pIsviewacs, bool? pIsviewlibrarian, bool? pIsviewbookkeeping, bool? pIsviewreports, bool? pIsviewkpiAnalytic, bool? pIsviewfacedetect, bool? pIsviewusers, bool? pIsviewsettings)
    {
        var p_loginid = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));
        var p_isviewmonitoring = new NpgsqlParameter("@p_isviewmonitoring", SqlNullIfEmpty(pIsviewmonitoring, null));
        var p_isvieweas = new NpgsqlParameter("@p_isvieweas", SqlNullIfEmpty(pIsvieweas, null));
        var p_isviewsafekeepers = new NpgsqlParameter("@p_isviewsafekeepers", SqlNullIfEmpty(pIsviewsafekeepers, null));
        var p_isviewstations = new NpgsqlParameter("@p_isviewstations", SqlNullIfEmpty(pIsviewstations, null));
        var p_isviewsmartshelves = new NpgsqlParameter("@p_isviewsmartshelves", SqlNullIfEmpty(pIsviewsmartshelves, null));
        var p_isviewdesktopreaders = new NpgsqlParameter("@p_isviewdesktopreaders", SqlNullIfEmpty(pIsviewdesktopreaders, null));
        var p_isviewacs = new NpgsqlParameter("@p_isviewacs", SqlNullIfEmpty(pIsviewacs, null));
        var p_isviewlibrarian = new NpgsqlParameter("@p_isviewlibrarian", SqlNullIfEmpty(pIsviewlibrarian, null));
        var p_isviewbookkeeping = new NpgsqlParameter("@p_isviewbookkeeping", SqlNullIfEmpty(pIsviewbookkeeping, null));
        var p_isviewreports = new NpgsqlParameter("@p_isviewreports", SqlNullIfEmpty(pIsviewreports, null));
        var p_isviewkpi_analytic = new NpgsqlParameter("@p_isviewkpi_analytic", SqlNullIfEmpty(pIsviewkpiAnalytic, null));
        var p_isviewfacedetect = new NpgsqlParameter("@p_isviewfacedetect", SqlNullIfEmpty(pIsviewfacedetect, null));
        var p_isviewusers = new NpgsqlParameter("@p_isviewusers", SqlNullIfEmpty(pIsviewusers, null));
        var p_isviewsettings = new NpgsqlParameter("@p_isviewsettings", SqlNullIfEmpty(pIsviewsettings, null));

        var sql = "SELECT * FROM public.web_login_access_modify(@p_loginid, @p_isviewmonitoring, @p_isvieweas, @p_isviewsafekeepers, @p_isviewstations, @p_isviewsmartshelves, @p_isviewdesktopreaders, @p_isviewacs, @p_isviewlibrarian, @p_isviewbookkeeping, @p_isviewreports, @p_isviewkpi_analytic, @p_isviewfacedetect, @p_isviewusers, @p_isviewsettings)";
        // The awaited task yields the same int that the sync version returns.
        return await this.Database.ExecuteSqlRawAsync(sql,
            p_loginid,
            p_isviewmonitoring,
            p_isvieweas,
            p_isviewsafekeepers,
            p_isviewstations,
            p_isviewsmartshelves,
            p_isviewdesktopreaders,
            p_isviewacs,
            p_isviewlibrarian,
            p_isviewbookkeeping,
            p_isviewreports,
            p_isviewkpi_analytic,
            p_isviewfacedetect,
            p_isviewusers,
            p_isviewsettings);
    }

    /// <summary>
    /// Passes both a login id and an owner id to web_login_info_get. Either may be null, and how
    /// the function filters on them is decided in the database.
    /// </summary>
    public List<WebLoginInfoGet_Result> WebLoginInfoGet(int? pLoginid, Guid? pOwnerid)
    {
        var p_loginid = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));
        var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = "SELECT * FROM public.web_login_info_get(@p_loginid, @p_ownerid)";
        return Set<WebLoginInfoGet_Result>()
            .FromSqlRaw(sql,
                p_loginid,
                p_ownerid)
            .ToList();
    }
    /// <summary>
    /// Async twin of WebLoginInfoGet.
    /// </summary>
    public async Task<List<WebLoginInfoGet_Result>> WebLoginInfoGetAsync(int? pLoginid, Guid? pOwnerid)
    {
        var p_loginid = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));
        var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = "SELECT * FROM public.web_login_info_get(@p_loginid, @p_ownerid)";
        return await Set<WebLoginInfoGet_Result>()
            .FromSqlRaw(sql,
                p_loginid,
                p_ownerid)
            .ToListAsync();
    }

    /// <summary>
    /// Takes no arguments and runs web_login_roles_get synchronously through ToList, mapping each
    /// row to WebLoginRolesGet_Result.
    /// </summary>
    public List<WebLoginRolesGet_Result> WebLoginRolesGet()
    {

        var sql = "SELECT * FROM public.web_login_roles_get()";
        return Set<WebLoginRolesGet_Result>()
            .FromSqlRaw(sql)
            .ToList();
    }
}
