/*
 * Exposes PostgreSQL functions in the public schema as methods on the EF Core context, mostly in
 * synchronous and asynchronous pairs. Each method passes every argument through SqlNullIfEmpty and
 * wraps it in an NpgsqlParameter whose name matches a placeholder in a fixed SELECT * FROM
 * function(...) text. Functions whose rows the caller needs run through Set<T>().FromSqlRaw and
 * are materialized as lists of a result type. The update and log-add functions run through
 * Database.ExecuteSqlRaw, which hands back only a count. The methods share no state beyond the
 * context itself, so they can be called in any order, but like any DbContext an instance must not
 * run two of them at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{

    
    
    /// <summary>
    /// Asynchronously reads book rows from las_lib_book_info_get, filtered by book id, book code,
    /// library and owner; any filter may be null, and how the SQL function treats a null filter is
    /// up to that function.
    /// </summary>
    public Task<List<LasLibBookInfoGet_Result>> LasLibBookInfoGetAsync(int? pBookid,
        string pBookcode, Guid? pLibraryid, Guid? pOwnerid)
    {
        // Every argument goes through SqlNullIfEmpty with null as its second argument before
        // binding. Npgsql infers the parameter's database type from the CLR value it receives, so
        // changing a C# parameter type also changes what PostgreSQL sees.
        var pBookidParameter = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid, null)); 
        var pBookcodeParameter = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null)); 
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        // The function's arguments are positional, so the placeholder order must follow the SQL
        // function's declared parameter order; the @ names only tie each placeholder to its
        // NpgsqlParameter. Reordering the parameters passed to FromSqlRaw has no effect, but
        // reordering the placeholders does.
        var sqlQuery = "SELECT * FROM public.las_lib_book_info_get(@p_bookid, @p_bookcode, @p_libraryid, @p_ownerid)";
    
        // Set<T>() only works if LasLibBookInfoGet_Result is registered in the model, and the
        // columns returned by SELECT * must match its mapped property names. FromSqlRaw just
        // builds the query; the database is hit when ToListAsync enumerates it.
        return this.Set<LasLibBookInfoGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pBookidParameter, 
                pBookcodeParameter, 
                pLibraryidParameter, 
                pOwneridParameter
            )
            .ToListAsync();
    }

    
    /// <summary>
    /// Synchronously lists books for an owner and library; blocks the calling thread until every
    /// row has been read into the list.
    /// </summary>
    public List<LasLibBooksGet_Result> LasLibBooksGet(Guid? pOwnerid, Guid? pLibraryid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 

        // The owner id comes first here, while several other functions in this class take the
        // library first. Keep each placeholder order tied to its own function rather than copying
        // it between methods.
        var sqlQuery = "SELECT * FROM public.las_lib_books_get(@p_ownerid, @p_libraryid)";
    
        // ToList runs the query at once and buffers all rows, so an empty result gives an empty
        // list, not null.
        return this.Set<LasLibBooksGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pOwneridParameter, 
                pLibraryidParameter
            ).ToList();
    }
    
    /// <summary>
    /// Same call as LasLibBooksGet, but the task is returned without being awaited. The caller must
    /// await it before issuing another query on this context, because EF Core rejects concurrent
    /// operations on one instance.
    /// </summary>
    public Task<List<LasLibBooksGet_Result>> LasLibBooksGetAsync(Guid? pOwnerid, Guid? pLibraryid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 

        var sqlQuery = "SELECT * FROM public.las_lib_books_get(@p_ownerid, @p_libraryid)";
    
        // Materialization into LasLibBooksGet_Result happens inside ToListAsync, so mapping errors
        // such as a missing column show up when the task is awaited, not when this method returns.
        return this.Set<LasLibBooksGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pOwneridParameter, 
                pLibraryidParameter
            ).ToListAsync();
    }

    
    /// <summary>
    /// Lists the libraries for one owner via las_lib_libraries_get; the only filter is the owner
    /// id, which may be null.
    /// </summary>
    public List<LasLibLibrariesGet_Result> LasLibLibrariesGet(Guid? pOwnerid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_lib_libraries_get(@p_ownerid)";
    
        return this.Set<LasLibLibrariesGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pOwneridParameter
            ).ToList();
    }
    
    /// <summary>
    /// Asynchronous twin of LasLibLibrariesGet with the same SQL and parameter; the two must be
    /// kept in step when the function signature changes.
    /// </summary>
    public Task<List<LasLibLibrariesGet_Result>> LasLibLibrariesGetAsync(Guid? pOwnerid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_lib_libraries_get(@p_ownerid)";
    
        return this.Set<LasLibLibrariesGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pOwneridParameter
            ).ToListAsync();
    }

    
    
    /// <summary>
    /// Calls las_lib_ts_update for a library and owner with an integer ts value. ExecuteSqlRaw
    /// throws away whatever the function returns, so any value it yields cannot be read here.
    /// </summary>
    public int LasLibTsUpdate(int? pTs, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pTsParameter = new NpgsqlParameter("@p_ts", SqlNullIfEmpty(pTs, null)); 
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        // The statement is a SELECT even though this method goes through ExecuteSqlRaw; PostgreSQL
        // functions are invoked by selecting from them, and the side effects happen inside the
        // function.
        var sqlQuery = "SELECT * FROM public.las_lib_ts_update(@p_ts, @p_libraryid, @p_ownerid)";
    
        // The int returned is the provider's affected-rows count for the statement, not a value
        // computed by las_lib_ts_update, so callers should not treat it as the new ts or as a
        // success flag.
        return this.Database.ExecuteSqlRaw(sqlQuery, 
                pTsParameter, 
                pLibraryidParameter, 
                pOwneridParameter
            );
    }
    
    /// <summary>
    /// Asynchronous form of LasLibTsUpdate; the parameters are built synchronously, and the
    /// returned task completes when the command finishes.
    /// </summary>
    public Task<int> LasLibTsUpdateAsync(int? pTs, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pTsParameter = new NpgsqlParameter("@p_ts", SqlNullIfEmpty(pTs, null)); 
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_lib_ts_update(@p_ts, @p_libraryid, @p_ownerid)";
    
        // ExecuteSqlRawAsync sends the command on this context's connection and sets no
        // transaction of its own, so it runs in whatever transaction the context already has open.
        return this.Database.ExecuteSqlRawAsync(sqlQuery, 
                pTsParameter, 
                pLibraryidParameter, 
                pOwneridParameter
            );
    }

    
    
    /// <summary>
    /// Passes a tag-service count and its accompanying hash string to las_lic_key_update for a
    /// library and owner. Any check of the hash against the count is done by the SQL function, not
    /// by this method.
    /// </summary>
    public int LasLicKeyUpdate(int? pTagservicecount, string pTagservicecounthash, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pTagservicecountParameter = new NpgsqlParameter("@p_tagservicecount", SqlNullIfEmpty(pTagservicecount, null)); 
        // The hash is a string and goes through the same SqlNullIfEmpty step as the numeric and
        // Guid arguments.
        var pTagservicecounthashParameter = new NpgsqlParameter("@p_tagservicecounthash", SqlNullIfEmpty(pTagservicecounthash, null)); 
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_lic_key_update(@p_tagservicecount, @p_tagservicecounthash, @p_libraryid, @p_ownerid)";
    
        return this.Database.ExecuteSqlRaw(sqlQuery, 
                pTagservicecountParameter, 
                pTagservicecounthashParameter, 
                pLibraryidParameter, 
                pOwneridParameter
            );
    }
    
    /// <summary>
    /// Asynchronous form of LasLicKeyUpdate with identical SQL and argument order; like the
    /// synchronous version, it yields only an affected-rows count.
    /// </summary>
    public Task<int> LasLicKeyUpdateAsync(int? pTagservicecount, string pTagservicecounthash, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pTagservicecountParameter = new NpgsqlParameter("@p_tagservicecount", SqlNullIfEmpty(pTagservicecount, null)); 
        var pTagservicecounthashParameter = new NpgsqlParameter("@p_tagservicecounthash", SqlNullIfEmpty(pTagservicecounthash, null)); 
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_lic_key_update(@p_tagservicecount, @p_tagservicecounthash, @p_libraryid, @p_ownerid)";
    
        return this.Database.ExecuteSqlRawAsync(sqlQuery, 
                pTagservicecountParameter, 
                pTagservicecounthashParameter, 
                pLibraryidParameter, 
                pOwneridParameter
            );
    }

    
    
    /// <summary>
    /// Adds an external log entry through las_log_external_log_add. The login id, log type id,
    /// free-text comment and owner id are sent as given, and no id or row of the new entry comes
    /// back to the caller.
    /// </summary>
    public int LasLogExternalLogAdd(int? pLoginid, int? pLogtypeid,
        string pComment, Guid? pOwnerid)
    {
        var pLoginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null)); 
        var pLogtypeidParameter = new NpgsqlParameter("@p_logtypeid", SqlNullIfEmpty(pLogtypeid, null)); 
        // The comment is bound as a parameter value, never spliced into the SQL text, so quotes or
        // semicolons in it cannot change the statement.
        var pCommentParameter = new NpgsqlParameter("@p_comment", SqlNullIfEmpty(pComment, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_log_external_log_add(@p_loginid, @p_logtypeid, @p_comment, @p_ownerid)";
    
        return this.Database.ExecuteSqlRaw(sqlQuery, 
                pLoginidParameter, 
                pLogtypeidParameter, 
                pCommentParameter, 
                pOwneridParameter
            );
    }
    
    /// <summary>
    /// Asynchronous form of LasLogExternalLogAdd; await it before reusing the context, as for every
    /// task-returning method in this class.
    /// </summary>
    public Task<int> LasLogExternalLogAddAsync(int? pLoginid, int? pLogtypeid,
        string pComment, Guid? pOwnerid)
    {
        var pLoginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null)); 
        var pLogtypeidParameter = new NpgsqlParameter("@p_logtypeid", SqlNullIfEmpty(pLogtypeid, null)); 
        var pCommentParameter = new NpgsqlParameter("@p_comment", SqlNullIfEmpty(pComment, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_log_external_log_add(@p_loginid, @p_logtypeid, @p_comment, @p_ownerid)";
    
        return this.Database.ExecuteSqlRawAsync(sqlQuery, 
                pLoginidParameter, 
                pLogtypeidParameter, 
                pCommentParameter, 
                pOwneridParameter
            );
    }

    
    
    /// <summary>
    /// Reads the external log entries for one owner from las_log_external_log_get into
    /// LasLogExternalLogGet_Result rows.
    /// </summary>
    public List<LasLogExternalLogGet_Result> LasLogExternalLogGet(Guid? pOwnerid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_log_external_log_get(@p_ownerid)";
    
        return this.Set<LasLogExternalLogGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pOwneridParameter
            ).ToList();
    }
    
    /// <summary>
    /// Asynchronous twin of LasLogExternalLogGet; the owner parameter is recreated on every call
    /// because a NpgsqlParameter instance can belong to only one command at a time.
    /// </summary>
    public Task<List<LasLogExternalLogGet_Result>> LasLogExternalLogGetAsync(Guid? pOwnerid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_log_external_log_get(@p_ownerid)";
    
        return this.Set<LasLogExternalLogGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pOwneridParameter
            ).ToListAsync();
    }

    
    
    /// <summary>
    /// Sends one web request and response record to las_log_web_log_add_update: an optional long
    /// id, a login id, raw and JSON forms of both request and response, the owner, an exception
    /// flag and the client IP address. Unlike the other log method, it reads back the rows the
    /// function returns.
    /// </summary>
    public List<LasLogWebLogAddUpdate_Result> LasLogWebLogAddUpdate(long? pId, int? pLoginid,
        string pRequest, string pRequestJson, string pResponse,
        string pResponseJson, Guid? pOwnerid, bool? pIsexception, string pIpAddress)
    {
        // pId is a nullable long, so a null id reaches the function as a SQL null; whether that
        // makes the function insert a new row or update an existing one is decided in SQL.
        var pIdParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null)); 
        var pLoginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null)); 
        var pRequestParameter = new NpgsqlParameter("@p_request", SqlNullIfEmpty(pRequest, null)); 
        var pRequestJsonParameter = new NpgsqlParameter("@p_request_json", SqlNullIfEmpty(pRequestJson, null)); 
        var pResponseParameter = new NpgsqlParameter("@p_response", SqlNullIfEmpty(pResponse, null)); 
        var pResponseJsonParameter = new NpgsqlParameter("@p_response_json", SqlNullIfEmpty(pResponseJson, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 
        var pIsexceptionParameter = new NpgsqlParameter("@p_isexception", SqlNullIfEmpty(pIsexception, null)); 
        var pIpAddressParameter = new NpgsqlParameter("@p_ip_address", SqlNullIfEmpty(pIpAddress, null)); 

        // Nine placeholders in the function's positional order; the request pair comes before the
        // response pair and the IP address is last, and any change to the SQL signature must be
        // matched here and in the async twin.
        var sqlQuery = "SELECT * FROM public.las_log_web_log_add_update(@p_id, @p_loginid, @p_request, @p_request_json, @p_response, @p_response_json, @p_ownerid, @p_isexception, @p_ip_address)";
    
        // Used through FromSqlRaw rather than ExecuteSqlRaw because the function returns a result
        // set. ToList also makes the call run at once, since an unenumerated FromSqlRaw query
        // would never reach the database.
        return this.Set<LasLogWebLogAddUpdate_Result>()
            .FromSqlRaw(sqlQuery, 
                pIdParameter, 
                pLoginidParameter, 
                pRequestParameter, 
                pRequestJsonParameter, 
                pResponseParameter, 
                pResponseJsonParameter, 
                pOwneridParameter, 
                pIsexceptionParameter, 
                pIpAddressParameter
            ).ToList();
    }
    
    /// <summary>
    /// Asynchronous form of LasLogWebLogAddUpdate; it shares the nine-argument SQL text, which must
    /// stay identical to the synchronous version.
    /// </summary>
    public Task<List<LasLogWebLogAddUpdate_Result>> LasLogWebLogAddUpdateAsync(long? pId, int? pLoginid,
        string pRequest, string pRequestJson, string pResponse,
        string pResponseJson, Guid? pOwnerid, bool? pIsexception, string pIpAddress)
    {
        var pIdParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null)); 
        var pLoginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null)); 
        var pRequestParameter = new NpgsqlParameter("@p_request", SqlNullIfEmpty(pRequest, null)); 
        var pRequestJsonParameter = new NpgsqlParameter("@p_request_json", SqlNullIfEmpty(pRequestJson, null)); 
        var pResponseParameter = new NpgsqlParameter("@p_response", SqlNullIfEmpty(pResponse, null)); 
        var pResponseJsonParameter = new NpgsqlParameter("@p_response_json", SqlNullIfEmpty(pResponseJson, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 
        var pIsexceptionParameter = new NpgsqlParameter("@p_isexception", SqlNullIfEmpty(pIsexception, null)); 
        var pIpAddressParameter = new NpgsqlParameter("@p_ip_address", SqlNullIfEmpty(pIpAddress, null)); 

        var sqlQuery = "SELECT * FROM public.las_log_web_log_add_update(@p_id, @p_loginid, @p_request, @p_request_json, @p_response, @p_response_json, @p_ownerid, @p_isexception, @p_ip_address)";
    
        // Until the returned task is awaited, the function call and its write may still be in
        // progress.
        return this.Set<LasLogWebLogAddUpdate_Result>()
            .FromSqlRaw(sqlQuery, 
                pIdParameter, 
                pLoginidParameter, 
                pRequestParameter, 
                pRequestJsonParameter, 
                pResponseParameter, 
                pResponseJsonParameter, 
                pOwneridParameter, 
                pIsexceptionParameter, 
                pIpAddressParameter
            ).ToListAsync();
    }

    
    
    /// <summary>
    /// Reads data for one device on a selected date via las_mon_device_data_get, limited to one
    /// owner.
    /// </summary>
    public List<LasMonDeviceDataGet_Result> LasMonDeviceDataGet(Guid? pDeviceid,
        DateTime? pSelecteddate, Guid? pOwnerid)
    {
        var pDeviceidParameter = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null)); 
        // pSelecteddate is a DateTime, and Npgsql uses its Kind when choosing between timestamp
        // and timestamptz. Passing a different Kind can change which PostgreSQL type is sent or
        // make Npgsql reject the value.
        var pSelecteddateParameter = new NpgsqlParameter("@p_selecteddate", SqlNullIfEmpty(pSelecteddate, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_mon_device_data_get(@p_deviceid, @p_selecteddate, @p_ownerid)";
    
        return this.Set<LasMonDeviceDataGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pDeviceidParameter, 
                pSelecteddateParameter, 
                pOwneridParameter
            ).ToList();
    }
    
    /// <summary>
    /// Asynchronous twin of LasMonDeviceDataGet with the same three parameters in the same order.
    /// </summary>
    public Task<List<LasMonDeviceDataGet_Result>> LasMonDeviceDataGetAsync(Guid? pDeviceid,
        DateTime? pSelecteddate, Guid? pOwnerid)
    {
        var pDeviceidParameter = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null)); 
        var pSelecteddateParameter = new NpgsqlParameter("@p_selecteddate", SqlNullIfEmpty(pSelecteddate, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_mon_device_data_get(@p_deviceid, @p_selecteddate, @p_ownerid)";
    
        return this.Set<LasMonDeviceDataGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pDeviceidParameter, 
                pSelecteddateParameter, 
                pOwneridParameter
            ).ToListAsync();
    }

    
    
    /// <summary>
    /// Fetches device history rows from las_mon_device_last_history_get for a library and owner;
    /// the library id is the first placeholder.
    /// </summary>
    public List<LasMonDeviceLastHistoryGet_Result> LasMonDeviceLastHistoryGet(Guid? pLibraryid, Guid? pOwnerid)
    {
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_mon_device_last_history_get(@p_libraryid, @p_ownerid)";
    
        return this.Set<LasMonDeviceLastHistoryGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pLibraryidParameter, 
                pOwneridParameter
            ).ToList();
    }
    
    /// <summary>
    /// Asynchronous form of LasMonDeviceLastHistoryGet, sharing its SQL text and result type.
    /// </summary>
    public Task<List<LasMonDeviceLastHistoryGet_Result>> LasMonDeviceLastHistoryGetAsync(Guid? pLibraryid, Guid? pOwnerid)
    {
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_mon_device_last_history_get(@p_libraryid, @p_ownerid)";
    
        return this.Set<LasMonDeviceLastHistoryGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pLibraryidParameter, 
                pOwneridParameter
            ).ToListAsync();
    }

    
    
    /// <summary>
    /// Calls las_mon_device_modify with an operation id, a device id, a name, a type id, two
    /// configuration strings and a library id, and returns the rows the function yields. Which
    /// change is made for a given pOpid is decided entirely in SQL.
    /// </summary>
    public List<LasMonDeviceModify_Result> LasMonDeviceModify(int? pOpid, Guid? pId,
        string pName, int? pTypeid, string pCfg, string pCfg2,
        Guid? pLibraryid)
    {
        // Every argument is nullable, and SqlNullIfEmpty is applied to each before binding, so the
        // function must handle nulls for whichever fields a given operation leaves unset.
        var pOpidParameter = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null)); 
        var pIdParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null)); 
        var pNameParameter = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null)); 
        var pTypeidParameter = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null)); 
        var pCfgParameter = new NpgsqlParameter("@p_cfg", SqlNullIfEmpty(pCfg, null)); 
        var pCfg2Parameter = new NpgsqlParameter("@p_cfg2", SqlNullIfEmpty(pCfg2, null)); 
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 

        var sqlQuery = "SELECT * FROM public.las_mon_device_modify(@p_opid, @p_id, @p_name, @p_typeid, @p_cfg, @p_cfg2, @p_libraryid)";
    
        return this.Set<LasMonDeviceModify_Result>()
            .FromSqlRaw(sqlQuery, 
                pOpidParameter, 
                pIdParameter, 
                pNameParameter, 
                pTypeidParameter, 
                pCfgParameter, 
                pCfg2Parameter, 
                pLibraryidParameter
            ).ToList();
    }
    
    /// <summary>
    /// Asynchronous twin of LasMonDeviceModify; its seven placeholders must stay in the same order
    /// as in the synchronous version.
    /// </summary>
    public Task<List<LasMonDeviceModify_Result>> LasMonDeviceModifyAsync(int? pOpid, Guid? pId,
        string pName, int? pTypeid, string pCfg, string pCfg2,
        Guid? pLibraryid)
    {
        var pOpidParameter = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null)); 
        var pIdParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null)); 
        var pNameParameter = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null)); 
        var pTypeidParameter = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null)); 
        var pCfgParameter = new NpgsqlParameter("@p_cfg", SqlNullIfEmpty(pCfg, null)); 
        var pCfg2Parameter = new NpgsqlParameter("@p_cfg2", SqlNullIfEmpty(pCfg2, null)); 
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 

        var sqlQuery = "SELECT * FROM public.las_mon_device_modify(@p_opid, @p_id, @p_name, @p_typeid, @p_cfg, @p_cfg2, @p_libraryid)";
    
        return this.Set<LasMonDeviceModify_Result>()
            .FromSqlRaw(sqlQuery, 
                pOpidParameter, 
                pIdParameter, 
                pNameParameter, 
                pTypeidParameter, 
                pCfgParameter, 
                pCfg2Parameter, 
                pLibraryidParameter
            ).ToListAsync();
    }

    
    
    /// <summary>
    /// Lists device types from las_mon_device_types_get; it takes no arguments and builds no
    /// parameters.
    /// </summary>
    public List<LasMonDeviceTypesGet_Result> LasMonDeviceTypesGet()
    {

        var sqlQuery = "SELECT * FROM public.las_mon_device_types_get()";
    
        // FromSqlRaw is given only the SQL text because the statement has no placeholders. Adding
        // one would require passing a matching parameter as well.
        return this.Set<LasMonDeviceTypesGet_Result>()
            .FromSqlRaw(sqlQuery
            ).ToList();
    }
    
    /// <summary>
    /// Asynchronous form of LasMonDeviceTypesGet; it takes no arguments, so there is nothing to
    /// convert before the query runs.
    /// </summary>
    public Task<List<LasMonDeviceTypesGet_Result>> LasMonDeviceTypesGetAsync()
    {

        var sqlQuery = "SELECT * FROM public.las_mon_device_types_get()";
    
        return this.Set<LasMonDeviceTypesGet_Result>()
            .FromSqlRaw(sqlQuery
            ).ToListAsync();
    }

    
    
    /// <summary>
    /// Lists the devices belonging to one owner through las_mon_devices_get.
    /// </summary>
    public List<LasMonDevicesGet_Result> LasMonDevicesGet(Guid? pOwnerid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_mon_devices_get(@p_ownerid)";
    
        return this.Set<LasMonDevicesGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pOwneridParameter
            ).ToList();
    }
    
    /// <summary>
    /// Asynchronous twin of LasMonDevicesGet; the result type must stay mapped in the model for
    /// Set&lt;T&gt;() to accept it.
    /// </summary>
    public Task<List<LasMonDevicesGet_Result>> LasMonDevicesGetAsync(Guid? pOwnerid)
    {
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_mon_devices_get(@p_ownerid)";
    
        return this.Set<LasMonDevicesGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pOwneridParameter
            ).ToListAsync();
    }

    
    
    /// <summary>
    /// Reads history rows for the devices of a library and owner from
    /// las_mon_devices_last_history_get, using the same library-then-owner order as
    /// LasMonDeviceLastHistoryGet but mapping into its own result type.
    /// </summary>
    public List<LasMonDevicesLastHistoryGet_Result> LasMonDevicesLastHistoryGet(Guid? pLibraryid, Guid? pOwnerid)
    {
        var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null)); 
        var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null)); 

        var sqlQuery = "SELECT * FROM public.las_mon_devices_last_history_get(@p_libraryid, @p_ownerid)";
    
        return this.Set<LasMonDevicesLastHistoryGet_Result>()
            .FromSqlRaw(sqlQuery, 
                pLibraryidParameter, 
                pOwneridParameter
            ).ToList();
    }
    
    
}
