/*
 * Calls PostgreSQL functions in the public schema that read and change readers, safe keepers, cell
 * event history, cameras, masters and child units, with one C# method per call on the shared
 * AppDbContext. Each method wraps its arguments in named NpgsqlParameter objects, passing each
 * value through SqlNullIfEmpty first, and sends a fixed SELECT * FROM function-call string.
 * Reading methods map rows onto a _Result type via Set<T>().FromSqlRaw and build a list. Writing
 * methods use Database.ExecuteSqlRaw and return its integer. Three methods also send an
 * input-output @new_id and copy it back into a ref variable through SqlRefResult.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;
 

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Обёртка ItOrdersBySafeKeeperGet
    /// </summary>
    public List<ItOrdersBySafeKeeperGet_Result> ItOrdersBySafeKeeperGet(string pSn)
    {
        // The argument goes through SqlNullIfEmpty before binding, so the database function
        // receives that helper's result and not the raw string; every parameter in this file
        // follows the same pattern.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        // The $ prefix has no interpolation holes, so the text is constant and pSn travels only as
        // a bound parameter, never spliced into the SQL; @p_sn here must match the
        // NpgsqlParameter's name for the value to bind to it.
        var sql = $"SELECT * FROM public.it_orders_by_safe_keeper_get(@p_sn)";

        // Set<T>() requires ItOrdersBySafeKeeperGet_Result to be part of this context's model, and
        // the columns returned by SELECT * must match its mapped properties; ToList runs the query
        // immediately.
        return Set<ItOrdersBySafeKeeperGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToList();
    }

    /// <summary>
    /// Обёртка ItOrdersBySafeKeeperGetAsync
    /// </summary>
    public Task<List<ItOrdersBySafeKeeperGet_Result>> ItOrdersBySafeKeeperGetAsync(string pSn)
    {
        // Built exactly as in the synchronous version; the parameters are created before the task
        // starts, since this method returns the task directly instead of awaiting it.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_orders_by_safe_keeper_get(@p_sn)";

        // The returned task is the query in flight; EF Core does not allow a second operation on
        // the same context until it completes, so callers must await it before using this context
        // again.
        return Set<ItOrdersBySafeKeeperGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToListAsync();
    }

    /// <summary>
    /// Обёртка ItReaderInfoGet
    /// </summary>
    public List<ItReaderInfoGet_Result> ItReaderInfoGet(int? pId, string pRfidcode, string pSn)
    {
        // All three lookup values are nullable and are always sent together; this method does not
        // choose between id, RFID code and serial number.
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        var pRfidcodeParam = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode));
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        // Placeholder order must follow the function's argument order, because PostgreSQL matches
        // these arguments by position; swapping @p_id and @p_sn in this text would put the serial
        // number in the id slot.
        var sql = $"SELECT * FROM public.it_reader_info_get(@p_id, @p_rfidcode, @p_sn)";

        // EF Core binds DbParameter objects by name, so their order in this argument list does not
        // affect which placeholder each one fills.
        return Set<ItReaderInfoGet_Result>()
            .FromSqlRaw(sql,
            pIdParam,
            pRfidcodeParam,
            pSnParam).ToList();
    }

    /// <summary>
    /// Обёртка ItReaderInfoGetAsync
    /// </summary>
    public Task<List<ItReaderInfoGet_Result>> ItReaderInfoGetAsync(int? pId, string pRfidcode, string pSn)
    {
        // Same three-parameter setup as ItReaderInfoGet; a change to one method's parameters or
        // SQL has to be mirrored here to keep the pair consistent.
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        var pRfidcodeParam = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode));
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_reader_info_get(@p_id, @p_rfidcode, @p_sn)";

        // Returned without awaiting, so errors raised by the database function surface when the
        // caller awaits the task.
        return Set<ItReaderInfoGet_Result>()
            .FromSqlRaw(sql,
            pIdParam,
            pRfidcodeParam,
            pSnParam).ToListAsync();
    }

    /// <summary>
    /// Обёртка ItReaderInfoUpdate
    /// </summary>
    public int ItReaderInfoUpdate(string pRfid, string pName, string pEmail, int? pFontsizeid, int? pLangid, string pSn)
    {
        // All six arguments are nullable at the C# level, the ints included, and each goes through
        // SqlNullIfEmpty.
        var pRfidParam = new NpgsqlParameter("@p_rfid", SqlNullIfEmpty(pRfid));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pEmailParam = new NpgsqlParameter("@p_email", SqlNullIfEmpty(pEmail));
        var pFontsizeidParam = new NpgsqlParameter("@p_fontsizeid", SqlNullIfEmpty(pFontsizeid));
        var pLangidParam = new NpgsqlParameter("@p_langid", SqlNullIfEmpty(pLangid));
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        // Selecting from the update function is what runs it; no rows it may return are read here.
        var sql = $"SELECT * FROM public.it_reader_info_update(@p_rfid, @p_name, @p_email, @p_fontsizeid, @p_langid, @p_sn)";

        // ExecuteSqlRaw yields the count reported by the command, not the function's result set,
        // so callers get an integer and no data back from the update.
        return Database.ExecuteSqlRaw(sql
            , pRfidParam
            , pNameParam
            , pEmailParam
            , pFontsizeidParam
            , pLangidParam
            , pSnParam);
    }

    /// <summary>
    /// Обёртка ItReaderInfoUpdateAsync
    /// </summary>
    public Task<int> ItReaderInfoUpdateAsync(string pRfid, string pName, string pEmail, int? pFontsizeid, int? pLangid, string pSn)
    {
        // Mirrors ItReaderInfoUpdate parameter for parameter; keep both in step when the
        // function's signature changes.
        var pRfidParam = new NpgsqlParameter("@p_rfid", SqlNullIfEmpty(pRfid));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pEmailParam = new NpgsqlParameter("@p_email", SqlNullIfEmpty(pEmail));
        var pFontsizeidParam = new NpgsqlParameter("@p_fontsizeid", SqlNullIfEmpty(pFontsizeid));
        var pLangidParam = new NpgsqlParameter("@p_langid", SqlNullIfEmpty(pLangid));
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_reader_info_update(@p_rfid, @p_name, @p_email, @p_fontsizeid, @p_langid, @p_sn)";

        // Returns the pending Task<int> from ExecuteSqlRawAsync unawaited; the
        // one-operation-per-context rule applies until it completes.
        return Database.ExecuteSqlRawAsync(sql
            , pRfidParam
            , pNameParam
            , pEmailParam
            , pFontsizeidParam
            , pLangidParam
            , pSnParam);
    }

    /// <summary>
    /// Обёртка ItReaderModify
    /// </summary>
    public int ItReaderModify(int? pOpid, int? pReaderid, string pName, string pAbiscode, string pRfidcode, string pSerialnumber, string pEmail, string pSn, ref int? newId)
    {
        // pOpid is forwarded to it_reader_modify like any other value; this method does not branch
        // on it.
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pAbiscodeParam = new NpgsqlParameter("@p_abiscode", SqlNullIfEmpty(pAbiscode));
        var pRfidcodeParam = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode));
        var pSerialnumberParam = new NpgsqlParameter("@p_serialnumber", SqlNullIfEmpty(pSerialnumber));
        var pEmailParam = new NpgsqlParameter("@p_email", SqlNullIfEmpty(pEmail));
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        // The caller's current newId is sent in, and InputOutput lets the provider write a value
        // back into this same parameter object.
        var newIdParam = new NpgsqlParameter("@new_id", SqlNullIfEmpty(newId))
        {
            Direction = System.Data.ParameterDirection.InputOutput,
            Size = int.MaxValue
        };
        // @new_id sits ninth, so it binds to the function's ninth argument; the first eight follow
        // it_reader_modify's argument order.
        var sql = $"SELECT * FROM public.it_reader_modify(@p_opid, @p_readerid, @p_name, @p_abiscode, @p_rfidcode, @p_serialnumber, @p_email, @p_sn, @new_id)";

        // The count is held in result instead of being returned at once, because newId must be
        // copied back before the method exits.
        var result = Database.ExecuteSqlRaw(sql
            , pOpidParam
            , pReaderidParam
            , pNameParam
            , pAbiscodeParam
            , pRfidcodeParam
            , pSerialnumberParam
            , pEmailParam
            , pSnParam
            , newIdParam);
        // Must run after ExecuteSqlRaw returns; moving it earlier would read newIdParam before
        // execution. Because newId is a ref parameter, C# does not allow this method to be async.
        SqlRefResult(newIdParam, ref newId);
        return result;
    }

    /// <summary>
    /// Обёртка ItReadersGet
    /// </summary>
    public List<ItReadersGet_Result> ItReadersGet(string pSn)
    {
        // Only the serial number is sent, the same single-argument shape as the orders query.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_readers_get(@p_sn)";

        // ToList finishes the database work before the list is returned, so enumerating the list
        // later does not query again.
        return Set<ItReadersGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToList();
    }

    /// <summary>
    /// Обёртка ItReadersGetAsync
    /// </summary>
    public Task<List<ItReadersGet_Result>> ItReadersGetAsync(string pSn)
    {
        // Identical SQL to ItReadersGet; only the terminal ToListAsync differs.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_readers_get(@p_sn)";

        return Set<ItReadersGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToListAsync();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperAdd
    /// </summary>
    public int ItSafeKeeperAdd(string pSn, Guid? pLibraryid, int? pStationtypeid, int? pSafekeepertypeid, string pName, Guid? pParentid, int? pCellscount, int? pCellshift, string pIpaddress, string pControllerip, ref Guid? newId)
    {
        // pSn comes first here but fifth in ItSafeKeeperModify; each method follows its own
        // function's argument order, so parameter lists cannot be copied between them unchanged.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        // No NpgsqlDbType is set on any parameter here, so Npgsql infers the database type from
        // the value each one receives.
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pStationtypeidParam = new NpgsqlParameter("@p_stationtypeid", SqlNullIfEmpty(pStationtypeid));
        var pSafekeepertypeidParam = new NpgsqlParameter("@p_safekeepertypeid", SqlNullIfEmpty(pSafekeepertypeid));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pParentidParam = new NpgsqlParameter("@p_parentid", SqlNullIfEmpty(pParentid));
        var pCellscountParam = new NpgsqlParameter("@p_cellscount", SqlNullIfEmpty(pCellscount));
        var pCellshiftParam = new NpgsqlParameter("@p_cellshift", SqlNullIfEmpty(pCellshift));
        var pIpaddressParam = new NpgsqlParameter("@p_ipaddress", SqlNullIfEmpty(pIpaddress));
        var pControlleripParam = new NpgsqlParameter("@p_controllerip", SqlNullIfEmpty(pControllerip));
        // Typed as Guid?, unlike the int? newId of ItReaderModify, so the caller's ref variable
        // receives a Guid; direction and size match the other two methods that return an id.
        var newIdParam = new NpgsqlParameter("@new_id", SqlNullIfEmpty(newId))
        {
            Direction = System.Data.ParameterDirection.InputOutput,
            Size = int.MaxValue
        };
        // Eleven placeholders for it_safe_keeper_add's eleven arguments, with @new_id last.
        var sql = $"SELECT * FROM public.it_safe_keeper_add(@p_sn, @p_libraryid, @p_stationtypeid, @p_safekeepertypeid, @p_name, @p_parentid, @p_cellscount, @p_cellshift, @p_ipaddress, @p_controllerip, @new_id)";

        // As in ItReaderModify, the result is stored first so that SqlRefResult can copy @new_id
        // back before returning.
        var result = Database.ExecuteSqlRaw(sql
            , pSnParam
            , pLibraryidParam
            , pStationtypeidParam
            , pSafekeepertypeidParam
            , pNameParam
            , pParentidParam
            , pCellscountParam
            , pCellshiftParam
            , pIpaddressParam
            , pControlleripParam
            , newIdParam);
        // Runs after execution, so the caller's newId reflects whatever newIdParam holds once
        // it_safe_keeper_add has run.
        SqlRefResult(newIdParam, ref newId);
        return result;
    }

    /// <summary>
    /// Обёртка ItSafeKeeperCameraGet
    /// </summary>
    public List<ItSafeKeeperCameraGet_Result> ItSafeKeeperCameraGet(string pSn)
    {
        // Cameras are requested by the safe keeper's serial number alone.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_safe_keeper_camera_get(@p_sn)";

        return Set<ItSafeKeeperCameraGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToList();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperCameraGetAsync
    /// </summary>
    public Task<List<ItSafeKeeperCameraGet_Result>> ItSafeKeeperCameraGetAsync(string pSn)
    {
        // Async twin of ItSafeKeeperCameraGet with the same SQL and parameter.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_safe_keeper_camera_get(@p_sn)";

        return Set<ItSafeKeeperCameraGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToListAsync();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperChildsGet
    /// </summary>
    public List<ItSafeKeeperChildsGet_Result> ItSafeKeeperChildsGet(string pSn)
    {
        // Child units are fetched by serial number alone; each row's shape comes from the mapping
        // of ItSafeKeeperChildsGet_Result.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_safe_keeper_childs_get(@p_sn)";

        return Set<ItSafeKeeperChildsGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToList();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperChildsGetAsync
    /// </summary>
    public Task<List<ItSafeKeeperChildsGet_Result>> ItSafeKeeperChildsGetAsync(string pSn)
    {
        // Async twin of ItSafeKeeperChildsGet.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_safe_keeper_childs_get(@p_sn)";

        return Set<ItSafeKeeperChildsGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToListAsync();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperGet
    /// </summary>
    public List<ItSafeKeeperGet_Result> ItSafeKeeperGet(string pSn)
    {
        // The result is always returned as a list, whether the function yields one row or several.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_safe_keeper_get(@p_sn)";

        return Set<ItSafeKeeperGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToList();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperGetAsync
    /// </summary>
    public Task<List<ItSafeKeeperGet_Result>> ItSafeKeeperGetAsync(string pSn)
    {
        // Same query as ItSafeKeeperGet, returned as an unawaited task.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_safe_keeper_get(@p_sn)";

        return Set<ItSafeKeeperGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToListAsync();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperHistoryAdd
    /// </summary>
    public int ItSafeKeeperHistoryAdd(int? pCellnumber, string pSn, int? pEventtypeid, string pReaderrfid, string pReaderfio, DateTime? pEventdate)
    {
        // Here @p_cellnumber comes before @p_sn, the reverse of the history-by-cell query, because
        // each SQL string follows its own function's signature.
        var pCellnumberParam = new NpgsqlParameter("@p_cellnumber", SqlNullIfEmpty(pCellnumber));
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var pEventtypeidParam = new NpgsqlParameter("@p_eventtypeid", SqlNullIfEmpty(pEventtypeid));
        var pReaderrfidParam = new NpgsqlParameter("@p_readerrfid", SqlNullIfEmpty(pReaderrfid));
        var pReaderfioParam = new NpgsqlParameter("@p_readerfio", SqlNullIfEmpty(pReaderfio));
        // pEventdate is bound without an explicit NpgsqlDbType, so Npgsql chooses the PostgreSQL
        // date-time type from the value it is given.
        var pEventdateParam = new NpgsqlParameter("@p_eventdate", SqlNullIfEmpty(pEventdate));
        var sql = $"SELECT * FROM public.it_safe_keeper_history_add(@p_cellnumber, @p_sn, @p_eventtypeid, @p_readerrfid, @p_readerfio, @p_eventdate)";

        // Only the command's count comes back; nothing the history function returns is read.
        return Database.ExecuteSqlRaw(sql
            , pCellnumberParam
            , pSnParam
            , pEventtypeidParam
            , pReaderrfidParam
            , pReaderfioParam
            , pEventdateParam);
    }

    /// <summary>
    /// Обёртка ItSafeKeeperHistoryAddAsync
    /// </summary>
    public Task<int> ItSafeKeeperHistoryAddAsync(int? pCellnumber, string pSn, int? pEventtypeid, string pReaderrfid, string pReaderfio, DateTime? pEventdate)
    {
        // Async twin of ItSafeKeeperHistoryAdd, with the same six parameters in the same order.
        var pCellnumberParam = new NpgsqlParameter("@p_cellnumber", SqlNullIfEmpty(pCellnumber));
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var pEventtypeidParam = new NpgsqlParameter("@p_eventtypeid", SqlNullIfEmpty(pEventtypeid));
        var pReaderrfidParam = new NpgsqlParameter("@p_readerrfid", SqlNullIfEmpty(pReaderrfid));
        var pReaderfioParam = new NpgsqlParameter("@p_readerfio", SqlNullIfEmpty(pReaderfio));
        var pEventdateParam = new NpgsqlParameter("@p_eventdate", SqlNullIfEmpty(pEventdate));
        var sql = $"SELECT * FROM public.it_safe_keeper_history_add(@p_cellnumber, @p_sn, @p_eventtypeid, @p_readerrfid, @p_readerfio, @p_eventdate)";

        return Database.ExecuteSqlRawAsync(sql
            , pCellnumberParam
            , pSnParam
            , pEventtypeidParam
            , pReaderrfidParam
            , pReaderfioParam
            , pEventdateParam);
    }

    /// <summary>
    /// Обёртка ItSafeKeeperHistoryByCellNumberGet
    /// </summary>
    public List<ItSafeKeeperHistoryByCellNumberGet_Result> ItSafeKeeperHistoryByCellNumberGet(string pSn, int? pCell)
    {
        // Serial number first, then cell number, matching the argument order of
        // it_safe_keeper_history_by_cell_number_get.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var pCellParam = new NpgsqlParameter("@p_cell", SqlNullIfEmpty(pCell));
        var sql = $"SELECT * FROM public.it_safe_keeper_history_by_cell_number_get(@p_sn, @p_cell)";

        // Both parameters bind by name, so their order on this line does not affect binding.
        return Set<ItSafeKeeperHistoryByCellNumberGet_Result>()
            .FromSqlRaw(sql,
            pSnParam, pCellParam).ToList();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperHistoryByCellNumberGetAsync
    /// </summary>
    public Task<List<ItSafeKeeperHistoryByCellNumberGet_Result>> ItSafeKeeperHistoryByCellNumberGetAsync(string pSn, int? pCell)
    {
        // Async twin of ItSafeKeeperHistoryByCellNumberGet.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var pCellParam = new NpgsqlParameter("@p_cell", SqlNullIfEmpty(pCell));
        var sql = $"SELECT * FROM public.it_safe_keeper_history_by_cell_number_get(@p_sn, @p_cell)";

        return Set<ItSafeKeeperHistoryByCellNumberGet_Result>()
            .FromSqlRaw(sql,
            pSnParam, pCellParam).ToListAsync();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperHistoryMasterAdd
    /// </summary>
    public int ItSafeKeeperHistoryMasterAdd(int? pCellnumber, string pSn, int? pEventtypeid, int? pMasterrfidid, DateTime? pEventdate)
    {
        // Differs from ItSafeKeeperHistoryAdd by sending pMasterrfidid, an int?, where that method
        // sends pReaderrfid and pReaderfio; the other four arguments are shared.
        var pCellnumberParam = new NpgsqlParameter("@p_cellnumber", SqlNullIfEmpty(pCellnumber));
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var pEventtypeidParam = new NpgsqlParameter("@p_eventtypeid", SqlNullIfEmpty(pEventtypeid));
        var pMasterrfididParam = new NpgsqlParameter("@p_masterrfidid", SqlNullIfEmpty(pMasterrfidid));
        var pEventdateParam = new NpgsqlParameter("@p_eventdate", SqlNullIfEmpty(pEventdate));
        var sql = $"SELECT * FROM public.it_safe_keeper_history_master_add(@p_cellnumber, @p_sn, @p_eventtypeid, @p_masterrfidid, @p_eventdate)";

        // Returns the command count from ExecuteSqlRaw without reading any rows.
        return Database.ExecuteSqlRaw(sql
            , pCellnumberParam
            , pSnParam
            , pEventtypeidParam
            , pMasterrfididParam
            , pEventdateParam);
    }

    /// <summary>
    /// Обёртка ItSafeKeeperHistoryMasterAddAsync
    /// </summary>
    public Task<int> ItSafeKeeperHistoryMasterAddAsync(int? pCellnumber, string pSn, int? pEventtypeid, int? pMasterrfidid, DateTime? pEventdate)
    {
        // Async twin of ItSafeKeeperHistoryMasterAdd.
        var pCellnumberParam = new NpgsqlParameter("@p_cellnumber", SqlNullIfEmpty(pCellnumber));
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var pEventtypeidParam = new NpgsqlParameter("@p_eventtypeid", SqlNullIfEmpty(pEventtypeid));
        var pMasterrfididParam = new NpgsqlParameter("@p_masterrfidid", SqlNullIfEmpty(pMasterrfidid));
        var pEventdateParam = new NpgsqlParameter("@p_eventdate", SqlNullIfEmpty(pEventdate));
        var sql = $"SELECT * FROM public.it_safe_keeper_history_master_add(@p_cellnumber, @p_sn, @p_eventtypeid, @p_masterrfidid, @p_eventdate)";

        return Database.ExecuteSqlRawAsync(sql
            , pCellnumberParam
            , pSnParam
            , pEventtypeidParam
            , pMasterrfididParam
            , pEventdateParam);
    }

    /// <summary>
    /// Обёртка ItSafeKeeperLibraryModify
    /// </summary>
    public int ItSafeKeeperLibraryModify(string pSn, Guid? pLibraryid)
    {
        // Sends the serial number and a nullable library Guid.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var sql = $"SELECT * FROM public.it_safe_keeper_library_modify(@p_sn, @p_libraryid)";

        return Database.ExecuteSqlRaw(sql
            , pSnParam
            , pLibraryidParam);
    }

    /// <summary>
    /// Обёртка ItSafeKeeperLibraryModifyAsync
    /// </summary>
    public Task<int> ItSafeKeeperLibraryModifyAsync(string pSn, Guid? pLibraryid)
    {
        // Async twin of ItSafeKeeperLibraryModify, with the same two parameters.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var sql = $"SELECT * FROM public.it_safe_keeper_library_modify(@p_sn, @p_libraryid)";

        return Database.ExecuteSqlRawAsync(sql
            , pSnParam
            , pLibraryidParam);
    }

    /// <summary>
    /// Обёртка ItSafeKeeperMastersGet
    /// </summary>
    public List<ItSafeKeeperMastersGet_Result> ItSafeKeeperMastersGet(string pSn)
    {
        // Masters are requested by serial number alone.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_safe_keeper_masters_get(@p_sn)";

        return Set<ItSafeKeeperMastersGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToList();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperMastersGetAsync
    /// </summary>
    public Task<List<ItSafeKeeperMastersGet_Result>> ItSafeKeeperMastersGetAsync(string pSn)
    {
        // Async twin of ItSafeKeeperMastersGet.
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var sql = $"SELECT * FROM public.it_safe_keeper_masters_get(@p_sn)";

        return Set<ItSafeKeeperMastersGet_Result>()
            .FromSqlRaw(sql,
            pSnParam).ToListAsync();
    }

    /// <summary>
    /// Обёртка ItSafeKeeperModify
    /// </summary>
    public int ItSafeKeeperModify(int? pOpid, string pName, int? pCellscount, int? pCellshift, string pSn, string pIpaddress, int? pStationtypeid, int? pSafekeepertypeid, Guid? pLibraryid, ref Guid? newId)
    {
        // Takes pOpid and leaves out the parent id and controller IP that ItSafeKeeperAdd sends,
        // so the two methods cannot share a parameter list.
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pCellscountParam = new NpgsqlParameter("@p_cellscount", SqlNullIfEmpty(pCellscount));
        var pCellshiftParam = new NpgsqlParameter("@p_cellshift", SqlNullIfEmpty(pCellshift));
        var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        var pIpaddressParam = new NpgsqlParameter("@p_ipaddress", SqlNullIfEmpty(pIpaddress));
        var pStationtypeidParam = new NpgsqlParameter("@p_stationtypeid", SqlNullIfEmpty(pStationtypeid));
        var pSafekeepertypeidParam = new NpgsqlParameter("@p_safekeepertypeid", SqlNullIfEmpty(pSafekeepertypeid));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        // Same Guid InputOutput setup as ItSafeKeeperAdd; the caller's current newId goes in
        // before the call.
        var newIdParam = new NpgsqlParameter("@new_id", SqlNullIfEmpty(newId))
        {
            Direction = System.Data.ParameterDirection.InputOutput,
            Size = int.MaxValue
        };
        // Ten placeholders in it_safe_keeper_modify's order, with @new_id last.
        var sql = $"SELECT * FROM public.it_safe_keeper_modify(@p_opid, @p_name, @p_cellscount, @p_cellshift, @p_sn, @p_ipaddress, @p_stationtypeid, @p_safekeepertypeid, @p_libraryid, @new_id)";

        // result is kept until SqlRefResult has copied @new_id back.
        var result = Database.ExecuteSqlRaw(sql
            , pOpidParam
            , pNameParam
            , pCellscountParam
            , pCellshiftParam
            , pSnParam
            , pIpaddressParam
            , pStationtypeidParam
            , pSafekeepertypeidParam
            , pLibraryidParam
            , newIdParam);
        // Runs only after execution; because newId is a ref parameter, this method has to stay
        // synchronous.
        SqlRefResult(newIdParam, ref newId);
        return result;
    }
}
