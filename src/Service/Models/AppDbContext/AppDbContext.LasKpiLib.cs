/*
 * Exposes PostgreSQL functions in the public schema as typed methods on the context, mostly as
 * sync and async pairs that send the same SQL. Each method passes every argument through
 * SqlNullIfEmpty, wraps it in a named NpgsqlParameter, and calls its function with a fixed "SELECT
 * * FROM function(...)" string. Reading methods map the function's rows onto a result type through
 * Set<T>().FromSqlRaw and read them all into a list. Writing methods use Database.ExecuteSqlRaw
 * and return only the affected-row count that the provider reports. The methods here keep no state
 * of their own, so they can be called in any order.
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
    /// Returns an empty list, not null, when the function yields no rows. The function receives
    /// whatever SqlNullIfEmpty produces for the Guid?, including for a null library id.
    /// </summary>
    public async Task<List<LasKpiCamerasByLibraryGet_Result>> LasKpiCamerasByLibraryGetAsync(Guid? pLibraryid)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        // The library id is sent as a bound parameter, not written into the text, so this string
        // never changes between calls.
        var sql = "SELECT * FROM public.las_kpi_cameras_by_library_get(@p_libraryid)";
        // Set<T>() only works if the result type is registered in the context's model. Because the
        // query uses SELECT *, the function must return a column for every mapped property of that
        // type, or EF Core throws while reading the rows.
        return await Set<LasKpiCamerasByLibraryGet_Result>().FromSqlRaw(sql, pLibraryidParam).ToListAsync();
    }

    /// <summary>
    /// Blocks the calling thread until every row has been read. It sends exactly the same SQL as
    /// the async variant below.
    /// </summary>
    public List<LasKpiDailyReportByEmployeeGet_Result> LasKpiDailyReportByEmployeeGet(string pLogin)
    {
        var pLoginParam = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin, null));
        var sql = "SELECT * FROM public.las_kpi_daily_report_by_employee_get(@p_login)";
        // ToList runs the query at once. If the function's signature or output columns change,
        // update this method and its async twin together, because each builds its own SQL text.
        return Set<LasKpiDailyReportByEmployeeGet_Result>().FromSqlRaw(sql, pLoginParam).ToList();

    }

    /// <summary>
    /// Same query as the sync version, but awaits ToListAsync so the thread is freed while rows
    /// stream in. No cancellation token is passed through.
    /// </summary>
    public async Task<List<LasKpiDailyReportByEmployeeGet_Result>> LasKpiDailyReportByEmployeeGetAsync(string pLogin)
    {
        var pLoginParam = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin, null));
        var sql = "SELECT * FROM public.las_kpi_daily_report_by_employee_get(@p_login)";
        return await Set<LasKpiDailyReportByEmployeeGet_Result>().FromSqlRaw(sql, pLoginParam).ToListAsync();
    }

    /// <summary>
    /// Runs the function only for its effect in the database. ExecuteSqlRaw throws away any rows
    /// the function returns, so the int is the affected-row figure from the provider, not a value
    /// computed by the function.
    /// </summary>
    public int LasKpiReaderCommentModify(int? pReaderid, string pComment)
    {
        var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
        var pCommentParam = new NpgsqlParameter("@p_comment", SqlNullIfEmpty(pComment, null));
        var sql = "SELECT * FROM public.las_kpi_reader_comment_modify(@p_readerid, @p_comment)";
        // Parameters are matched by name, so their order in the argument list does not matter. The
        // order of placeholders in the SQL text does matter, because it must follow the function's
        // positional signature.
        return Database.ExecuteSqlRaw(sql, pReaderidParam, pCommentParam);
    }

    /// <summary>
    /// Async twin of the comment update. It awaits ExecuteSqlRawAsync and returns the same
    /// affected-row count.
    /// </summary>
    public async Task<int> LasKpiReaderCommentModifyAsync(int? pReaderid, string pComment)
    {
        var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
        var pCommentParam = new NpgsqlParameter("@p_comment", SqlNullIfEmpty(pComment, null));
        var sql = "SELECT * FROM public.las_kpi_reader_comment_modify(@p_readerid, @p_comment)";
        return await Database.ExecuteSqlRawAsync(sql, pReaderidParam, pCommentParam);
    }

    public List<LasKpiReportByEmployeesGet_Result> LasKpiReportByEmployeesGet(Guid? pLibraryid, Guid? pOwnerid,
        DateTime? pDatestart, DateTime? pDateend)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParam = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        // The placeholders are listed in the function's argument order (library, owner, start,
        // end). Reordering them would pass values into the wrong parameters, and same-typed pairs
        // such as the two Guids or the two dates would give no type error.
        var sql = "SELECT * FROM public.las_kpi_report_by_employees_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend)";
        // The rows come back as LasKpiReportByEmployeesGet_Result, so the function's output column
        // names must match that type's mapped properties.
        return Set<LasKpiReportByEmployeesGet_Result>().FromSqlRaw(sql, pLibraryidParam, pOwneridParam, pDatestartParam, pDateendParam).ToList();
    }

    /// <summary>
    /// Async form of the employee report. It has the same four parameters and the same SQL, and
    /// awaits ToListAsync.
    /// </summary>
    public async Task<List<LasKpiReportByEmployeesGet_Result>> LasKpiReportByEmployeesGetAsync(Guid? pLibraryid,
        Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParam = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        var sql = "SELECT * FROM public.las_kpi_report_by_employees_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend)";
        return await Set<LasKpiReportByEmployeesGet_Result>().FromSqlRaw(sql, pLibraryidParam, pOwneridParam, pDatestartParam, pDateendParam).ToListAsync();
    }

    /// <summary>
    /// Has the same four filters as the employee report but calls a different function and maps to
    /// its own result type. A filter change must be made here and in the employee methods
    /// separately.
    /// </summary>
    public List<LasKpiReportByServicesGet_Result> LasKpiReportByServicesGet(Guid? pLibraryid, Guid? pOwnerid,
        DateTime? pDatestart, DateTime? pDateend)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParam = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        var sql = "SELECT * FROM public.las_kpi_report_by_services_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend)";
        // All rows are read into memory at once; the query has no paging or limit.
        return Set<LasKpiReportByServicesGet_Result>().FromSqlRaw(sql, pLibraryidParam, pOwneridParam, pDatestartParam, pDateendParam).ToList();
    }

    public async Task<List<LasKpiReportByServicesGet_Result>> LasKpiReportByServicesGetAsync(Guid? pLibraryid,
        Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParam = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        var sql = "SELECT * FROM public.las_kpi_report_by_services_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend)";
        return await Set<LasKpiReportByServicesGet_Result>().FromSqlRaw(sql, pLibraryidParam, pOwneridParam, pDatestartParam, pDateendParam).ToListAsync();
    }

    /// <summary>
    /// Applies a service through a write call, so any rows the function returns are dropped and
    /// only the affected-row count comes back. The login string goes through SqlNullIfEmpty like
    /// the numeric ids.
    /// </summary>
    public int LasKpiServiceApply(string pLogin, int? pServiceid, int? pReaderid)
    {
        var pLoginParam = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin, null));
        var pServiceidParam = new NpgsqlParameter("@p_serviceid", SqlNullIfEmpty(pServiceid, null));
        var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
        var sql = "SELECT * FROM public.las_kpi_service_apply(@p_login, @p_serviceid, @p_readerid)";
        // The three placeholders follow the order login, service id, reader id. Swapping the two
        // int? ids in the text would not fail to compile and would silently pass the wrong ids.
        return Database.ExecuteSqlRaw(sql, pLoginParam, pServiceidParam, pReaderidParam);
    }

    /// <summary>
    /// Async twin of the apply call. It awaits ExecuteSqlRawAsync with the same three parameters.
    /// </summary>
    public async Task<int> LasKpiServiceApplyAsync(string pLogin, int? pServiceid, int? pReaderid)
    {
        var pLoginParam = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin, null));
        var pServiceidParam = new NpgsqlParameter("@p_serviceid", SqlNullIfEmpty(pServiceid, null));
        var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
        var sql = "SELECT * FROM public.las_kpi_service_apply(@p_login, @p_serviceid, @p_readerid)";
        return await Database.ExecuteSqlRawAsync(sql, pLoginParam, pServiceidParam, pReaderidParam);
    }

    /// <summary>
    /// Sends six nullable values, including two nullable bools, and each one goes through
    /// SqlNullIfEmpty before binding. What the function does with a null id or a null flag is
    /// decided on the database side.
    /// </summary>
    public int LasKpiServiceModify(int? pId, string pName, int? pTypeid, bool? pIsauthrequired, bool? pIsdeleted, Guid? pLibraryid)
    {
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var pTypeidParam = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
        var pIsauthrequiredParam = new NpgsqlParameter("@p_isauthrequired", SqlNullIfEmpty(pIsauthrequired, null));
        var pIsdeletedParam = new NpgsqlParameter("@p_isdeleted", SqlNullIfEmpty(pIsdeleted, null));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        // The placeholder order is id, name, type id, auth-required flag, deleted flag, library
        // id. The two bool? flags sit next to each other, so an accidental swap would not be
        // caught by type checking.
        var sql = "SELECT * FROM public.las_kpi_service_modify(@p_id, @p_name, @p_typeid, @p_isauthrequired, @p_isdeleted, @p_libraryid)";
        return Database.ExecuteSqlRaw(sql, pIdParam, pNameParam,
            pTypeidParam, pIsauthrequiredParam, pIsdeletedParam, pLibraryidParam);
    }

    /// <summary>
    /// Async twin of the service update, with the same six parameters and the same SQL text.
    /// </summary>
    public async Task<int> LasKpiServiceModifyAsync(int? pId, string pName, int? pTypeid, bool? pIsauthrequired, bool? pIsdeleted, Guid? pLibraryid)
    {
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var pTypeidParam = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
        var pIsauthrequiredParam = new NpgsqlParameter("@p_isauthrequired", SqlNullIfEmpty(pIsauthrequired, null));
        var pIsdeletedParam = new NpgsqlParameter("@p_isdeleted", SqlNullIfEmpty(pIsdeleted, null));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var sql = "SELECT * FROM public.las_kpi_service_modify(@p_id, @p_name, @p_typeid, @p_isauthrequired, @p_isdeleted, @p_libraryid)";
        return await Database.ExecuteSqlRawAsync(sql, pIdParam, pNameParam,
            pTypeidParam, pIsauthrequiredParam, pIsdeletedParam, pLibraryidParam);
    }

    /// <summary>
    /// Returns the rows for one library id. Whatever SqlNullIfEmpty produces for a null id is
    /// passed to the function as is.
    /// </summary>
    public List<LasKpiServicesGet_Result> LasKpiServicesGet(Guid? pLibraryid)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var sql = "SELECT * FROM public.las_kpi_services_get(@p_libraryid)";
        return Set<LasKpiServicesGet_Result>().FromSqlRaw(sql, pLibraryidParam).ToList();
    }

    public async Task<List<LasKpiServicesGet_Result>> LasKpiServicesGetAsync(Guid? pLibraryid)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var sql = "SELECT * FROM public.las_kpi_services_get(@p_libraryid)";
        return await Set<LasKpiServicesGet_Result>().FromSqlRaw(sql, pLibraryidParam).ToListAsync();
    }

    /// <summary>
    /// The function takes no arguments, so FromSqlRaw receives only the SQL string.
    /// </summary>
    public List<LasKpiServicesTypesGet_Result> LasKpiServicesTypesGet()
    {
        var sql = "SELECT * FROM public.las_kpi_services_types_get()";
        return Set<LasKpiServicesTypesGet_Result>().FromSqlRaw(sql).ToList();
    }

    /// <summary>
    /// Async form of the type list, awaiting ToListAsync on the same argument-free query.
    /// </summary>
    public async Task<List<LasKpiServicesTypesGet_Result>> LasKpiServicesTypesGetAsync()
    {
        var sql = "SELECT * FROM public.las_kpi_services_types_get()";
        return await Set<LasKpiServicesTypesGet_Result>().FromSqlRaw(sql).ToListAsync();
    }

    /// <summary>
    /// Looks up by a single record id but still returns a list, so the caller chooses the row; the
    /// list is empty when nothing matches.
    /// </summary>
    public List<LasKpiVisitorPhotoByIdGet_Result> LasKpiVisitorPhotoByIdGet(int? pRecordid)
    {
        var pRecordidParam = new NpgsqlParameter("@p_recordid", SqlNullIfEmpty(pRecordid, null));
        var sql = "SELECT * FROM public.las_kpi_visitor_photo_by_id_get(@p_recordid)";
        return Set<LasKpiVisitorPhotoByIdGet_Result>().FromSqlRaw(sql, pRecordidParam).ToList();
    }

    /// <summary>
    /// Async form of the photo lookup; it awaits ToListAsync with the single record-id parameter.
    /// </summary>
    public async Task<List<LasKpiVisitorPhotoByIdGet_Result>> LasKpiVisitorPhotoByIdGetAsync(int? pRecordid)
    {
        var pRecordidParam = new NpgsqlParameter("@p_recordid", SqlNullIfEmpty(pRecordid, null));
        var sql = "SELECT * FROM public.las_kpi_visitor_photo_by_id_get(@p_recordid)";
        return await Set<LasKpiVisitorPhotoByIdGet_Result>().FromSqlRaw(sql, pRecordidParam).ToListAsync();
    }

    /// <summary>
    /// The camera id list is a byte[] sent as one value, and Npgsql sends byte[] as bytea, so the
    /// function's first parameter must accept binary data. The other three values are bound by name
    /// like the rest.
    /// </summary>
    public List<LasKpiVisitorsGet_Result> LasKpiVisitorsGet(byte[] pCameraidlist, DateTime? pDatestart,
        DateTime? pDateend, int? pLastvisitorid)
    {
        // The byte array goes through SqlNullIfEmpty like every other argument, so a null array is
        // handled by that helper before binding.
        var pCameraidlistParam = new NpgsqlParameter("@p_cameraidlist", SqlNullIfEmpty(pCameraidlist, null));
        var pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParam = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        var pLastvisitoridParam = new NpgsqlParameter("@p_lastvisitorid", SqlNullIfEmpty(pLastvisitorid, null));
        var sql = "SELECT * FROM public.las_kpi_visitors_get(@p_cameraidlist, @p_datestart, @p_dateend, @p_lastvisitorid)";
        return Set<LasKpiVisitorsGet_Result>().FromSqlRaw(sql, pCameraidlistParam, pDatestartParam,
            pDateendParam, pLastvisitoridParam).ToList();
    }
    
    /// <summary>
    /// Async form of the visitor query, with the same four parameters and SQL, awaiting
    /// ToListAsync.
    /// </summary>
    public async Task<List<LasKpiVisitorsGet_Result>> LasKpiVisitorsGetAsync(byte[] pCameraidlist, DateTime? pDatestart, DateTime? pDateend, int? pLastvisitorid)
    {
        var pCameraidlistParam = new NpgsqlParameter("@p_cameraidlist", SqlNullIfEmpty(pCameraidlist, null));
        var pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParam = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        var pLastvisitoridParam = new NpgsqlParameter("@p_lastvisitorid", SqlNullIfEmpty(pLastvisitorid, null));
        var sql = "SELECT * FROM public.las_kpi_visitors_get(@p_cameraidlist, @p_datestart, @p_dateend, @p_lastvisitorid)";
        return await Set<LasKpiVisitorsGet_Result>().FromSqlRaw(sql, pCameraidlistParam, pDatestartParam, pDateendParam, pLastvisitoridParam).ToListAsync();
    }

    /// <summary>
    /// Takes the same four arguments as LasKpiVisitorsGet but calls its own function and maps to
    /// its own result type. Keep the two in step if the shared filters change.
    /// </summary>
    public List<LasKpiVisitorsWithoutPhotosGet_Result> LasKpiVisitorsWithoutPhotosGet(byte[] pCameraidlist, DateTime? pDatestart,
        DateTime? pDateend, int? pLastvisitorid)
    {
        var pCameraidlistParam = new NpgsqlParameter("@p_cameraidlist", SqlNullIfEmpty(pCameraidlist, null));
        var pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParam = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        var pLastvisitoridParam = new NpgsqlParameter("@p_lastvisitorid", SqlNullIfEmpty(pLastvisitorid, null));
        var sql = "SELECT * FROM public.las_kpi_visitors_without_photos_get(@p_cameraidlist, @p_datestart, @p_dateend, @p_lastvisitorid)";
        return Set<LasKpiVisitorsWithoutPhotosGet_Result>().FromSqlRaw(sql, pCameraidlistParam, pDatestartParam, pDateendParam, pLastvisitoridParam).ToList();
    }
    
    /// <summary>
    /// Async form of the photo-less visitor query. It sends the same SQL as its sync twin.
    /// </summary>
    public async Task<List<LasKpiVisitorsWithoutPhotosGet_Result>> LasKpiVisitorsWithoutPhotosGetAsync(byte[] pCameraidlist, DateTime? pDatestart, DateTime? pDateend, int? pLastvisitorid)
    {
        var pCameraidlistParam = new NpgsqlParameter("@p_cameraidlist", SqlNullIfEmpty(pCameraidlist, null));
        var pDatestartParam = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart, null));
        var pDateendParam = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend, null));
        var pLastvisitoridParam = new NpgsqlParameter("@p_lastvisitorid", SqlNullIfEmpty(pLastvisitorid, null));
        var sql = "SELECT * FROM public.las_kpi_visitors_without_photos_get(@p_cameraidlist, @p_datestart, @p_dateend, @p_lastvisitorid)";
        return await Set<LasKpiVisitorsWithoutPhotosGet_Result>().FromSqlRaw(sql, pCameraidlistParam, pDatestartParam, pDateendParam, pLastvisitoridParam).ToListAsync();
    }
    
    // LIB Module ----------------------------------------------------
    
    public List<LasLibBookAdd_Result> LasLibBookAdd(string pBookcode, string pBookname, Guid? pLibraryid, Guid? pOwnerid)
    {
        // Adding a book reads rows with FromSqlRaw instead of calling ExecuteSqlRaw, so whatever
        // the function returns after the insert reaches the caller as typed rows.
        var pBookcodeParam = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
        var pBooknameParam = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname, null));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var sql = "SELECT * FROM public.las_lib_book_add(@p_bookcode, @p_bookname, @p_libraryid, @p_ownerid)";
        // The placeholder order is book code, book name, library id, owner id. The two strings and
        // the two Guids could each be swapped without a compile error.
        return Set<LasLibBookAdd_Result>().FromSqlRaw(sql, pBookcodeParam, pBooknameParam, pLibraryidParam, 
            pOwneridParam).ToList();
    }
    
    /// <summary>
    /// Async twin of the book add. It sends the same insert and awaits the returned rows.
    /// </summary>
    public async Task<List<LasLibBookAdd_Result>> LasLibBookAddAsync(string pBookcode, string pBookname, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pBookcodeParam = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
        var pBooknameParam = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname, null));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var sql = "SELECT * FROM public.las_lib_book_add(@p_bookcode, @p_bookname, @p_libraryid, @p_ownerid)";
        return await Set<LasLibBookAdd_Result>().FromSqlRaw(sql, pBookcodeParam, pBooknameParam, pLibraryidParam, 
            pOwneridParam).ToListAsync();
    }
    
    /// <summary>
    /// Fetches a book's cover by id and returns a list, which is empty when the function yields no
    /// row.
    /// </summary>
    public List<LasLibBookCoverGet_Result> LasLibBookCoverGet(int? pBookid)
    {
        var pBookidParam = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid, null));
        var sql = "SELECT * FROM public.las_lib_book_cover_get(@p_bookid)";
        return Set<LasLibBookCoverGet_Result>().FromSqlRaw(sql, pBookidParam).ToList();
    }
    
    /// <summary>
    /// Async form of the cover lookup, using the same single book-id parameter.
    /// </summary>
    public async Task<List<LasLibBookCoverGet_Result>> LasLibBookCoverGetAsync(int? pBookid)
    {
        var pBookidParam = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid, null));
        var sql = "SELECT * FROM public.las_lib_book_cover_get(@p_bookid)";
        return await Set<LasLibBookCoverGet_Result>().FromSqlRaw(sql, pBookidParam).ToListAsync();
    }
    
    /// <summary>
    /// Accepts a book id, a book code, a library id and an owner id, all passed to the function as
    /// is after SqlNullIfEmpty. Which ones the function actually uses to find the book is decided
    /// on the database side.
    /// </summary>
    public List<LasLibBookInfoGet_Result> LasLibBookInfoGet(int? pBookid, string pBookcode, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pBookidParam = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid, null));
        var pBookcodeParam = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        // The placeholder order is book id, book code, library id, owner id. The two Guids are
        // adjacent and share a type, so mixing them up would still compile.
        var sql = "SELECT * FROM public.las_lib_book_info_get(@p_bookid, @p_bookcode, @p_libraryid, @p_ownerid)";
        return Set<LasLibBookInfoGet_Result>().FromSqlRaw(sql, pBookidParam, pBookcodeParam, pLibraryidParam,
            pOwneridParam).ToList();
    }
}
