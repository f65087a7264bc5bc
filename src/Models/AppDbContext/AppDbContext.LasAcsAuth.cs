/*
 * Calls PostgreSQL functions in the public schema through the EF Core context, using two patterns.
 * The modify calls run a SELECT of the function with Database.ExecuteSqlRaw or ExecuteSqlRawAsync
 * and return only the provider's integer count. The get calls run the same kind of SELECT through
 * Set<T>().FromSqlRaw and turn the rows into a List of a result type. Every argument is passed
 * through SqlNullIfEmpty and bound to a named NpgsqlParameter that matches a placeholder in the
 * SQL text, so no caller value is spliced into the string. Every operation except the
 * reader-antenna modify comes as a sync and async pair that build the same SQL, and both methods
 * of a pair need the same edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using NpgsqlTypes;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    #region Stored procedures

    /// <summary>
    /// Has no synchronous twin. The task from ExecuteSqlRawAsync is returned without being awaited,
    /// so the call has no async state machine, and the caller must await it before using this
    /// context again, because a DbContext does not allow concurrent operations.
    /// </summary>
    public Task<int> LasAcsReaderAntennaModifyAsync(
        System.Int32? pId, 
        System.String? pName, 
        System.Int32? pReaderPortNumber, 
        System.Int32? pZoneId, 
        System.Guid? pReaderId)
    {
        // Each NpgsqlParameter is built from a name and a value only, with no NpgsqlDbType, so
        // Npgsql infers the database type from whatever SqlNullIfEmpty returns for the argument.
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pReaderPortNumberParam = new NpgsqlParameter("@p_reader_port_number", SqlNullIfEmpty(pReaderPortNumber));
        var pZoneIdParam = new NpgsqlParameter("@p_zone_id", SqlNullIfEmpty(pZoneId));
        var pReaderIdParam = new NpgsqlParameter("@p_reader_id", SqlNullIfEmpty(pReaderId));

        // PostgreSQL receives the arguments by position, and the names only link each placeholder
        // to its NpgsqlParameter. The placeholders must follow the order of the function's own
        // parameters, because swapping two with the same type would silently send values to the
        // wrong argument.
        var sql = "SELECT * FROM public.las_acs_reader_antenna_modify(@p_id, @p_name, @p_reader_port_number, @p_zone_id, @p_reader_id)";
        
        // ExecuteSqlRawAsync runs the statement as a non-query, so the rows produced by SELECT *
        // are thrown away. The int that comes back is the count reported by the provider, not a
        // value computed by the function.
        return Database.ExecuteSqlRawAsync(sql, new object[] { pIdParam, pNameParam, pReaderPortNumberParam, pZoneIdParam, pReaderIdParam });
    }


    /// <summary>
    /// Set&lt;LasAcsReaderAntennasGet_Result&gt;() needs that type registered in the model.
    /// FromSqlRaw maps the function's output columns to its properties by column name, so renaming
    /// or dropping a column in the database function breaks materialization here. ToList runs the
    /// query at once and loads every row, and no rows give an empty list rather than null.
    /// </summary>
    public List<LasAcsReaderAntennasGet_Result> LasAcsReaderAntennasGet(
        System.Guid? pOwnerid)
    {
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        // Because the SQL is a plain SELECT from the function, EF Core could compose more LINQ
        // around it as a subquery. Nothing is composed here, so the function's own filtering and
        // ordering decide the result.
        var sql = "SELECT * FROM public.las_acs_reader_antennas_get(@p_ownerid)";
        
        return this.Set<LasAcsReaderAntennasGet_Result>()
            .FromSqlRaw(sql, new object[] { pOwneridParam })
            .ToList();
    }
    

    /// <summary>
    /// This is the async twin of LasAcsReaderAntennasGet with identical SQL and parameter binding,
    /// so a change to the function's signature must be made in both.
    /// </summary>
    public Task<List<LasAcsReaderAntennasGet_Result>> LasAcsReaderAntennasGetAsync(
        System.Guid? pOwnerid)
    {
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        var sql = "SELECT * FROM public.las_acs_reader_antennas_get(@p_ownerid)";
        
        // ToListAsync is returned without being awaited. The query starts on this context, which
        // must not be used for another operation until the task finishes.
        return this.Set<LasAcsReaderAntennasGet_Result>()
            .FromSqlRaw(sql, new object[] { pOwneridParam })
            .ToListAsync();
    }
    

    /// <summary>
    /// This is the blocking form: ExecuteSqlRaw holds the calling thread until the database
    /// answers. Any of the six arguments may be null, and what a null id or field means to the
    /// function is decided in the database.
    /// </summary>
    public int LasAcsReaderModify(
        System.Int32? pId, 
        System.String? pName, 
        System.String? pIpaddress, 
        System.Int32? pPort, 
        System.Int32? pReadertypeid, 
        System.Int32? pEntranceid)
    {
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pIpaddressParam = new NpgsqlParameter("@p_ipaddress", SqlNullIfEmpty(pIpaddress));
        var pPortParam = new NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort));
        var pReadertypeidParam = new NpgsqlParameter("@p_readertypeid", SqlNullIfEmpty(pReadertypeid));
        var pEntranceidParam = new NpgsqlParameter("@p_entranceid", SqlNullIfEmpty(pEntranceid));

        // There are six placeholders for the six parameters, in the order the function expects.
        // The same text appears again in LasAcsReaderModifyAsync.
        var sql = "SELECT * FROM public.las_acs_reader_modify(@p_id, @p_name, @p_ipaddress, @p_port, @p_readertypeid, @p_entranceid)";
        
        // The function's output is discarded here as well. Only the provider's count comes back,
        // so callers cannot read an id or status from this method.
        return Database.ExecuteSqlRaw(sql, new object[] { pIdParam, pNameParam, pIpaddressParam, pPortParam, pReadertypeidParam, pEntranceidParam });
    }

    public Task<int> LasAcsReaderModifyAsync(
        System.Int32? pId, 
        System.String? pName, 
        System.String? pIpaddress, 
        System.Int32? pPort, 
        System.Int32? pReadertypeid, 
        System.Int32? pEntranceid)
    {
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pIpaddressParam = new NpgsqlParameter("@p_ipaddress", SqlNullIfEmpty(pIpaddress));
        var pPortParam = new NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort));
        var pReadertypeidParam = new NpgsqlParameter("@p_readertypeid", SqlNullIfEmpty(pReadertypeid));
        var pEntranceidParam = new NpgsqlParameter("@p_entranceid", SqlNullIfEmpty(pEntranceid));

        var sql = "SELECT * FROM public.las_acs_reader_modify(@p_id, @p_name, @p_ipaddress, @p_port, @p_readertypeid, @p_entranceid)";
        
        return Database.ExecuteSqlRawAsync(sql, new object[] { pIdParam, pNameParam, pIpaddressParam, pPortParam, pReadertypeidParam, pEntranceidParam });
    }

    /// <summary>
    /// Takes no arguments, so FromSqlRaw gets no parameter array, and the list holds whatever rows
    /// las_acs_readers_types_get returns.
    /// </summary>
    public List<LasAcsReadersTypesGet_Result> LasAcsReadersTypesGet()
    {
        var sql = "SELECT * FROM public.las_acs_readers_types_get()";
        
        return this.Set<LasAcsReadersTypesGet_Result>()
            .FromSqlRaw(sql)
            .ToList();
    }
    

    /// <summary>
    /// This is the async twin of LasAcsReadersTypesGet, and it shares the same context concurrency
    /// rule as the other async methods.
    /// </summary>
    public Task<List<LasAcsReadersTypesGet_Result>> LasAcsReadersTypesGetAsync()
    {
        var sql = "SELECT * FROM public.las_acs_readers_types_get()";
        
        return this.Set<LasAcsReadersTypesGet_Result>()
            .FromSqlRaw(sql)
            .ToListAsync();
    }
    

    /// <summary>
    /// Unlike the integer ids, pDirectiontypeid is a Guid, so it reaches the server as a uuid
    /// value. If the database function declared another type for that argument, PostgreSQL would
    /// fail to resolve the call by its argument types.
    /// </summary>
    public int LasAcsZoneModify(
        System.Int32? pId, 
        System.String? pName, 
        System.Int32? pEntranceid, 
        System.Guid? pDirectiontypeid)
    {
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pEntranceidParam = new NpgsqlParameter("@p_entranceid", SqlNullIfEmpty(pEntranceid));
        var pDirectiontypeidParam = new NpgsqlParameter("@p_directiontypeid", SqlNullIfEmpty(pDirectiontypeid));

        // There are four placeholders in the function's parameter order. This string must stay
        // identical to the one in LasAcsZoneModifyAsync.
        var sql = "SELECT * FROM public.las_acs_zone_modify(@p_id, @p_name, @p_entranceid, @p_directiontypeid)";
        
        return Database.ExecuteSqlRaw(sql, new object[] { pIdParam, pNameParam, pEntranceidParam, pDirectiontypeidParam });
    }

    /// <summary>
    /// This is the async twin of LasAcsZoneModify. It returns the unawaited task from
    /// ExecuteSqlRawAsync together with the same count semantics.
    /// </summary>
    public Task<int> LasAcsZoneModifyAsync(
        System.Int32? pId, 
        System.String? pName, 
        System.Int32? pEntranceid, 
        System.Guid? pDirectiontypeid)
    {
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pEntranceidParam = new NpgsqlParameter("@p_entranceid", SqlNullIfEmpty(pEntranceid));
        var pDirectiontypeidParam = new NpgsqlParameter("@p_directiontypeid", SqlNullIfEmpty(pDirectiontypeid));

        var sql = "SELECT * FROM public.las_acs_zone_modify(@p_id, @p_name, @p_entranceid, @p_directiontypeid)";
        
        return Database.ExecuteSqlRawAsync(sql, new object[] { pIdParam, pNameParam, pEntranceidParam, pDirectiontypeidParam });
    }

    /// <summary>
    /// The login and password are handed unchanged, apart from SqlNullIfEmpty, to
    /// las_auth_login_info_get as bound parameters. No credential comparison happens in this code,
    /// so whether a match was found can only be judged from the rows that come back. An empty list
    /// means the function returned no rows.
    /// </summary>
    public List<LasAuthLoginInfoGet_Result> LasAuthLoginInfoGet(
        System.String? pLogin, 
        System.String? pPass)
    {
        var pLoginParam = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin));
        var pPassParam = new NpgsqlParameter("@p_pass", SqlNullIfEmpty(pPass));

        // Two placeholders, for the login and then the password; swapping them would pass each
        // value into the other's slot.
        var sql = "SELECT * FROM public.las_auth_login_info_get(@p_login, @p_pass)";
        
        return this.Set<LasAuthLoginInfoGet_Result>()
            .FromSqlRaw(sql, new object[] { pLoginParam, pPassParam })
            .ToList();
    }
    

    /// <summary>
    /// This is the async twin of LasAuthLoginInfoGet with the same SQL and the same handling of an
    /// empty result.
    /// </summary>
    public Task<List<LasAuthLoginInfoGet_Result>> LasAuthLoginInfoGetAsync(
        System.String? pLogin, 
        System.String? pPass)
    {
        var pLoginParam = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin));
        var pPassParam = new NpgsqlParameter("@p_pass", SqlNullIfEmpty(pPass));

        var sql = "SELECT * FROM public.las_auth_login_info_get(@p_login, @p_pass)";
        
        return this.Set<LasAuthLoginInfoGet_Result>()
            .FromSqlRaw(sql, new object[] { pLoginParam, pPassParam })
            .ToListAsync();
    }
    

    /// <summary>
    /// Carries both pPassword and pNewpassword along with the role, the name parts and the owner.
    /// The meaning of each combination of null and non-null values is defined by the database
    /// function, not here.
    /// </summary>
    public int LasAuthLoginInfoModify(
        System.Int32? pOpid, 
        System.String? pLogin, 
        System.String? pPassword, 
        System.String? pNewpassword, 
        System.Int32? pRoletypeid, 
        System.String? pFirstname, 
        System.String? pSecondname, 
        System.String? pLastname, 
        System.Guid? pOwnerid)
    {
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pLoginParam = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin));
        var pPasswordParam = new NpgsqlParameter("@p_password", SqlNullIfEmpty(pPassword));
        var pNewpasswordParam = new NpgsqlParameter("@p_newpassword", SqlNullIfEmpty(pNewpassword));
        var pRoletypeidParam = new NpgsqlParameter("@p_roletypeid", SqlNullIfEmpty(pRoletypeid));
        var pFirstnameParam = new NpgsqlParameter("@p_firstname", SqlNullIfEmpty(pFirstname));
        var pSecondnameParam = new NpgsqlParameter("@p_secondname", SqlNullIfEmpty(pSecondname));
        var pLastnameParam = new NpgsqlParameter("@p_lastname", SqlNullIfEmpty(pLastname));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        // There are nine placeholders, and their order must match las_auth_login_info_modify
        // exactly. Several of them are strings, so a misordering among those would not cause a
        // type error and would just store data in the wrong field.
        var sql = "SELECT * FROM public.las_auth_login_info_modify(@p_opid, @p_login, @p_password, @p_newpassword, @p_roletypeid, @p_firstname, @p_secondname, @p_lastname, @p_ownerid)";
        
        return Database.ExecuteSqlRaw(sql, new object[] { pOpidParam, pLoginParam, pPasswordParam, pNewpasswordParam, pRoletypeidParam, pFirstnameParam, pSecondnameParam, pLastnameParam, pOwneridParam });
    }

    /// <summary>
    /// This is the async twin of LasAuthLoginInfoModify, and its parameter list and SQL must be
    /// kept identical to the sync form.
    /// </summary>
    public Task<int> LasAuthLoginInfoModifyAsync(
        System.Int32? pOpid, 
        System.String? pLogin, 
        System.String? pPassword, 
        System.String? pNewpassword, 
        System.Int32? pRoletypeid, 
        System.String? pFirstname, 
        System.String? pSecondname, 
        System.String? pLastname, 
        System.Guid? pOwnerid)
    {
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pLoginParam = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin));
        var pPasswordParam = new NpgsqlParameter("@p_password", SqlNullIfEmpty(pPassword));
        var pNewpasswordParam = new NpgsqlParameter("@p_newpassword", SqlNullIfEmpty(pNewpassword));
        var pRoletypeidParam = new NpgsqlParameter("@p_roletypeid", SqlNullIfEmpty(pRoletypeid));
        var pFirstnameParam = new NpgsqlParameter("@p_firstname", SqlNullIfEmpty(pFirstname));
        var pSecondnameParam = new NpgsqlParameter("@p_secondname", SqlNullIfEmpty(pSecondname));
        var pLastnameParam = new NpgsqlParameter("@p_lastname", SqlNullIfEmpty(pLastname));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        var sql = "SELECT * FROM public.las_auth_login_info_modify(@p_opid, @p_login, @p_password, @p_newpassword, @p_roletypeid, @p_firstname, @p_secondname, @p_lastname, @p_ownerid)";
        
        return Database.ExecuteSqlRawAsync(sql, new object[] { pOpidParam, pLoginParam, pPasswordParam, pNewpasswordParam, pRoletypeidParam, pFirstnameParam, pSecondnameParam, pLastnameParam, pOwneridParam });
    }

    /// <summary>
    /// Returns the rows of las_auth_login_modules_access_get for one login id, mapped by column
    /// name onto LasAuthLoginModulesAccessGet_Result.
    /// </summary>
    public List<LasAuthLoginModulesAccessGet_Result> LasAuthLoginModulesAccessGet(
        System.Int32? pLoginid)
    {
        var pLoginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));

        var sql = "SELECT * FROM public.las_auth_login_modules_access_get(@p_loginid)";
        
        return this.Set<LasAuthLoginModulesAccessGet_Result>()
            .FromSqlRaw(sql, new object[] { pLoginidParam })
            .ToList();
    }
    

    /// <summary>
    /// This is the async twin of LasAuthLoginModulesAccessGet.
    /// </summary>
    public Task<List<LasAuthLoginModulesAccessGet_Result>> LasAuthLoginModulesAccessGetAsync(
        System.Int32? pLoginid)
    {
        var pLoginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));

        var sql = "SELECT * FROM public.las_auth_login_modules_access_get(@p_loginid)";
        
        return this.Set<LasAuthLoginModulesAccessGet_Result>()
            .FromSqlRaw(sql, new object[] { pLoginidParam })
            .ToListAsync();
    }
    

    /// <summary>
    /// Takes a login id plus fourteen nullable Boolean flags. Each flag can be null, and how the
    /// add-or-modify function treats a null flag is decided in the database.
    /// </summary>
    public int LasAuthModulesAccessAddModify(
        System.Int32? pLoginid, 
        System.Boolean? pIsviewmonitoring, 
        System.Boolean? pIsvieweas, 
        System.Boolean? pIsviewsafekeepers, 
        System.Boolean? pIsviewstations, 
        System.Boolean? pIsviewsmartshelves, 
        System.Boolean? pIsviewdesktopreaders, 
        System.Boolean? pIsviewacs, 
        System.Boolean? pIsviewlibrarian, 
        System.Boolean? pIsviewbookkeeping, 
        System.Boolean? pIsviewreports, 
        System.Boolean? pIsviewkpiAnalytic, 
        System.Boolean? pIsviewfacedetect, 
        System.Boolean? pIsviewusers, 
        System.Boolean? pIsviewsettings)
    {
        var pLoginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
        var pIsviewmonitoringParam = new NpgsqlParameter("@p_isviewmonitoring", SqlNullIfEmpty(pIsviewmonitoring));
        var pIsvieweasParam = new NpgsqlParameter("@p_isvieweas", SqlNullIfEmpty(pIsvieweas));
        var pIsviewsafekeepersParam = new NpgsqlParameter("@p_isviewsafekeepers", SqlNullIfEmpty(pIsviewsafekeepers));
        var pIsviewstationsParam = new NpgsqlParameter("@p_isviewstations", SqlNullIfEmpty(pIsviewstations));
        var pIsviewsmartshelvesParam = new NpgsqlParameter("@p_isviewsmartshelves", SqlNullIfEmpty(pIsviewsmartshelves));
        var pIsviewdesktopreadersParam = new NpgsqlParameter("@p_isviewdesktopreaders", SqlNullIfEmpty(pIsviewdesktopreaders));
        var pIsviewacsParam = new NpgsqlParameter("@p_isviewacs", SqlNullIfEmpty(pIsviewacs));
        var pIsviewlibrarianParam = new NpgsqlParameter("@p_isviewlibrarian", SqlNullIfEmpty(pIsviewlibrarian));
        var pIsviewbookkeepingParam = new NpgsqlParameter("@p_isviewbookkeeping", SqlNullIfEmpty(pIsviewbookkeeping));
        var pIsviewreportsParam = new NpgsqlParameter("@p_isviewreports", SqlNullIfEmpty(pIsviewreports));
        // The C# name pIsviewkpiAnalytic binds to @p_isviewkpi_analytic with an extra underscore.
        // The placeholder in the SQL text must use that exact spelling, or the parameter will not
        // bind.
        var pIsviewkpiAnalyticParam = new NpgsqlParameter("@p_isviewkpi_analytic", SqlNullIfEmpty(pIsviewkpiAnalytic));
        var pIsviewfacedetectParam = new NpgsqlParameter("@p_isviewfacedetect", SqlNullIfEmpty(pIsviewfacedetect));
        var pIsviewusersParam = new NpgsqlParameter("@p_isviewusers", SqlNullIfEmpty(pIsviewusers));
        var pIsviewsettingsParam = new NpgsqlParameter("@p_isviewsettings", SqlNullIfEmpty(pIsviewsettings));

        // There are fifteen placeholders: the login id first, then the flags in the function's
        // declared order. Since the flags are all Booleans, moving one would silently grant or
        // remove the wrong module.
        var sql = "SELECT * FROM public.las_auth_modules_access_add_modify(@p_loginid, @p_isviewmonitoring, @p_isvieweas, @p_isviewsafekeepers, @p_isviewstations, @p_isviewsmartshelves, @p_isviewdesktopreaders, @p_isviewacs, @p_isviewlibrarian, @p_isviewbookkeeping, @p_isviewreports, @p_isviewkpi_analytic, @p_isviewfacedetect, @p_isviewusers, @p_isviewsettings)";
        
        // Returns only the provider's count, and the function's rows are discarded.
        return Database.ExecuteSqlRaw(sql, new object[] { pLoginidParam, pIsviewmonitoringParam, pIsvieweasParam, pIsviewsafekeepersParam, pIsviewstationsParam, pIsviewsmartshelvesParam, pIsviewdesktopreadersParam, pIsviewacsParam, pIsviewlibrarianParam, pIsviewbookkeepingParam, pIsviewreportsParam, pIsviewkpiAnalyticParam, pIsviewfacedetectParam, pIsviewusersParam, pIsviewsettingsParam });
    }

    /// <summary>
    /// This is the async twin of LasAuthModulesAccessAddModify, and its fifteen arguments and SQL
    /// text must change together with the sync form.
    /// </summary>
    public Task<int> LasAuthModulesAccessAddModifyAsync(
        System.Int32? pLoginid, 
        System.Boolean? pIsviewmonitoring, 
        System.Boolean? pIsvieweas, 
        System.Boolean? pIsviewsafekeepers, 
        System.Boolean? pIsviewstations, 
        System.Boolean? pIsviewsmartshelves, 
        System.Boolean? pIsviewdesktopreaders, 
        System.Boolean? pIsviewacs, 
        System.Boolean? pIsviewlibrarian, 
        System.Boolean? pIsviewbookkeeping, 
        System.Boolean? pIsviewreports, 
        System.Boolean? pIsviewkpiAnalytic, 
        System.Boolean? pIsviewfacedetect, 
        System.Boolean? pIsviewusers, 
        System.Boolean? pIsviewsettings)
    {
        var pLoginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
        var pIsviewmonitoringParam = new NpgsqlParameter("@p_isviewmonitoring", SqlNullIfEmpty(pIsviewmonitoring));
        var pIsvieweasParam = new NpgsqlParameter("@p_isvieweas", SqlNullIfEmpty(pIsvieweas));
        var pIsviewsafekeepersParam = new NpgsqlParameter("@p_isviewsafekeepers", SqlNullIfEmpty(pIsviewsafekeepers));
        var pIsviewstationsParam = new NpgsqlParameter("@p_isviewstations", SqlNullIfEmpty(pIsviewstations));
        var pIsviewsmartshelvesParam = new NpgsqlParameter("@p_isviewsmartshelves", SqlNullIfEmpty(pIsviewsmartshelves));
        var pIsviewdesktopreadersParam = new NpgsqlParameter("@p_isviewdesktopreaders", SqlNullIfEmpty(pIsviewdesktopreaders));
        var pIsviewacsParam = new NpgsqlParameter("@p_isviewacs", SqlNullIfEmpty(pIsviewacs));
        var pIsviewlibrarianParam = new NpgsqlParameter("@p_isviewlibrarian", SqlNullIfEmpty(pIsviewlibrarian));
        var pIsviewbookkeepingParam = new NpgsqlParameter("@p_isviewbookkeeping", SqlNullIfEmpty(pIsviewbookkeeping));
        var pIsviewreportsParam = new NpgsqlParameter("@p_isviewreports", SqlNullIfEmpty(pIsviewreports));
        var pIsviewkpiAnalyticParam = new NpgsqlParameter("@p_isviewkpi_analytic", SqlNullIfEmpty(pIsviewkpiAnalytic));
        var pIsviewfacedetectParam = new NpgsqlParameter("@p_isviewfacedetect", SqlNullIfEmpty(pIsviewfacedetect));
        var pIsviewusersParam = new NpgsqlParameter("@p_isviewusers", SqlNullIfEmpty(pIsviewusers));
        var pIsviewsettingsParam = new NpgsqlParameter("@p_isviewsettings", SqlNullIfEmpty(pIsviewsettings));

        var sql = "SELECT * FROM public.las_auth_modules_access_add_modify(@p_loginid, @p_isviewmonitoring, @p_isvieweas, @p_isviewsafekeepers, @p_isviewstations, @p_isviewsmartshelves, @p_isviewdesktopreaders, @p_isviewacs, @p_isviewlibrarian, @p_isviewbookkeeping, @p_isviewreports, @p_isviewkpi_analytic, @p_isviewfacedetect, @p_isviewusers, @p_isviewsettings)";
        
        return Database.ExecuteSqlRawAsync(sql, new object[] { pLoginidParam, pIsviewmonitoringParam, pIsvieweasParam, pIsviewsafekeepersParam, pIsviewstationsParam, pIsviewsmartshelvesParam, pIsviewdesktopreadersParam, pIsviewacsParam, pIsviewlibrarianParam, pIsviewbookkeepingParam, pIsviewreportsParam, pIsviewkpiAnalyticParam, pIsviewfacedetectParam, pIsviewusersParam, pIsviewsettingsParam });
    }

    /// <summary>
    /// Differs from LasAuthLoginInfoModify in having no role argument and taking pOldpassword where
    /// that method takes pPassword, and it calls a separate function, las_auth_user_modify.
    /// </summary>
    public int LasAuthUserModify(
        System.Int32? pOpid, 
        System.String? pLogin, 
        System.String? pOldpassword, 
        System.String? pNewpassword, 
        System.String? pFirstname, 
        System.String? pSecondname, 
        System.String? pLastname, 
        System.Guid? pOwnerid)
    {
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pLoginParam = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin));
        var pOldpasswordParam = new NpgsqlParameter("@p_oldpassword", SqlNullIfEmpty(pOldpassword));
        var pNewpasswordParam = new NpgsqlParameter("@p_newpassword", SqlNullIfEmpty(pNewpassword));
        var pFirstnameParam = new NpgsqlParameter("@p_firstname", SqlNullIfEmpty(pFirstname));
        var pSecondnameParam = new NpgsqlParameter("@p_secondname", SqlNullIfEmpty(pSecondname));
        var pLastnameParam = new NpgsqlParameter("@p_lastname", SqlNullIfEmpty(pLastname));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        // There are eight placeholders in the order of las_auth_user_modify. The old and new
        // passwords are adjacent strings of the same type, so their order must be kept exactly.
        var sql = "SELECT * FROM public.las_auth_user_modify(@p_opid, @p_login, @p_oldpassword, @p_newpassword, @p_firstname, @p_secondname, @p_lastname, @p_ownerid)";
        
        return Database.ExecuteSqlRaw(sql, new object[] { pOpidParam, pLoginParam, pOldpasswordParam, pNewpasswordParam, pFirstnameParam, pSecondnameParam, pLastnameParam, pOwneridParam });
    }

    /// <summary>
    /// This is the async twin of LasAuthUserModify with the same SQL and the same returned count.
    /// </summary>
    public Task<int> LasAuthUserModifyAsync(
        System.Int32? pOpid, 
        System.String? pLogin, 
        System.String? pOldpassword, 
        System.String? pNewpassword, 
        System.String? pFirstname, 
        System.String? pSecondname, 
        System.String? pLastname, 
        System.Guid? pOwnerid)
    {
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pLoginParam = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin));
        var pOldpasswordParam = new NpgsqlParameter("@p_oldpassword", SqlNullIfEmpty(pOldpassword));
        var pNewpasswordParam = new NpgsqlParameter("@p_newpassword", SqlNullIfEmpty(pNewpassword));
        var pFirstnameParam = new NpgsqlParameter("@p_firstname", SqlNullIfEmpty(pFirstname));
        var pSecondnameParam = new NpgsqlParameter("@p_secondname", SqlNullIfEmpty(pSecondname));
        var pLastnameParam = new NpgsqlParameter("@p_lastname", SqlNullIfEmpty(pLastname));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        var sql = "SELECT * FROM public.las_auth_user_modify(@p_opid, @p_login, @p_oldpassword, @p_newpassword, @p_firstname, @p_secondname, @p_lastname, @p_ownerid)";
        
        return Database.ExecuteSqlRawAsync(sql, new object[] { pOpidParam, pLoginParam, pOldpasswordParam, pNewpasswordParam, pFirstnameParam, pSecondnameParam, pLastnameParam, pOwneridParam });
    }

    /// <summary>
    /// Passes a nullable owner Guid and materializes the rows of las_auth_users_info_get into
    /// LasAuthUsersInfoGet_Result, loaded fully into memory by ToList.
    /// </summary>
    public List<LasAuthUsersInfoGet_Result> LasAuthUsersInfoGet(
        System.Guid? pOwnerid)
    {
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        var sql = "SELECT * FROM public.las_auth_users_info_get(@p_ownerid)";
        
        return this.Set<LasAuthUsersInfoGet_Result>()
            .FromSqlRaw(sql, new object[] { pOwneridParam })
            .ToList();
    }
    

    /// <summary>
    /// This is the async twin of LasAuthUsersInfoGet. The returned task must finish before this
    /// context runs another query.
    /// </summary>
    public Task<List<LasAuthUsersInfoGet_Result>> LasAuthUsersInfoGetAsync(
        System.Guid? pOwnerid)
    {
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        var sql = "SELECT * FROM public.las_auth_users_info_get(@p_ownerid)";
        
        return this.Set<LasAuthUsersInfoGet_Result>()
            .FromSqlRaw(sql, new object[] { pOwneridParam })
            .ToListAsync();
    }
    #endregion
}
