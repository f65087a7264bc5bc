/*
 * Wraps PostgreSQL functions in the public schema as methods on the EF Core context. Each method
 * binds its arguments to named NpgsqlParameter objects and builds a "SELECT * FROM function(...)"
 * text whose @ placeholders carry those names. Functions read for rows go through FromSqlRaw on
 * Set of a *_Result type and are loaded with ToList or ToListAsync. The rest go through
 * Database.ExecuteSqlRaw or ExecuteSqlRawAsync, which drop any rows the function selects and
 * return the provider's affected-row count. Four methods also take ref int? newid, sent as an
 * InputOutput parameter and copied back through SqlRefResult after execution. No state is kept
 * between calls: every method builds fresh parameters, and every argument first passes through
 * SqlNullIfEmpty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;
using Microsoft.EntityFrameworkCore;

namespace Service.Models.AppDbContext
{
    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Starts stat_library_modify and hands back EF Core's task without awaiting it. The caller
        /// must await it before issuing another operation on this context, because an EF Core
        /// context does not support concurrent operations. The task's int is the affected-row count
        /// the provider reports, not a value the function selects.
        /// </summary>
        public System.Threading.Tasks.Task<int> StatLibraryModifyAsync(Guid? pGuid, string pName, string pFullname, string pManager, string pPhone, string pAddress, int? pTagservicecount, string pTagservicecounthash, Guid? pOwnerid)
        {
            // Parameters
            var p_guid = new NpgsqlParameter("@p_guid", SqlNullIfEmpty(pGuid));
            // Each parameter name must match an @ placeholder in the SQL text. The position of an
            // argument in the function call comes from the placeholder order in that text, not
            // from the order of the parameters array.
            var p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
            var p_fullname = new NpgsqlParameter("@p_fullname", SqlNullIfEmpty(pFullname));
            var p_manager = new NpgsqlParameter("@p_manager", SqlNullIfEmpty(pManager));
            var p_phone = new NpgsqlParameter("@p_phone", SqlNullIfEmpty(pPhone));
            var p_address = new NpgsqlParameter("@p_address", SqlNullIfEmpty(pAddress));
            // pTagservicecount is bound as a nullable int, and pTagservicecounthash as a string,
            // each as its own argument.
            var p_tagservicecount = new NpgsqlParameter("@p_tagservicecount", SqlNullIfEmpty(pTagservicecount));
            var p_tagservicecounthash = new NpgsqlParameter("@p_tagservicecounthash", SqlNullIfEmpty(pTagservicecounthash));
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_library_modify(@p_guid, @p_name, @p_fullname, @p_manager, @p_phone, @p_address, @p_tagservicecount, @p_tagservicecounthash, @p_ownerid)";

            // Return
            return Database.ExecuteSqlRawAsync(_rawSqlString, parameters: new [] { p_guid, p_name, p_fullname, p_manager, p_phone, p_address, p_tagservicecount, p_tagservicecounthash, p_ownerid });
        }

        /// <summary>
        /// ToList enumerates the FromSqlRaw query at once, so the database round trip happens
        /// inside this method and every returned row is held in memory. Set&lt;T&gt; requires
        /// StatMonoGateCountDevicesGet_Result to belong to this context's model, or EF Core throws.
        /// </summary>
        public List<StatMonoGateCountDevicesGet_Result> StatMonoGateCountDevicesGet(Guid? pOwnerid)
        {
            // Parameters
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_mono_gate_count_devices_get(@p_ownerid)";

            // Return
            return this.Set<StatMonoGateCountDevicesGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_ownerid }).ToList();
        }

        /// <summary>
        /// Uses the same SQL as StatMonoGateCountDevicesGet. The parameter is built when the method
        /// is called, but rows are read only when the returned task runs.
        /// </summary>
        public System.Threading.Tasks.Task<List<StatMonoGateCountDevicesGet_Result>> StatMonoGateCountDevicesGetAsync(Guid? pOwnerid)
        {
            // Parameters
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_mono_gate_count_devices_get(@p_ownerid)";

            // Return
            return this.Set<StatMonoGateCountDevicesGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_ownerid }).ToListAsync();
        }

        /// <summary>
        /// Runs stat_owner_modify synchronously through ExecuteSqlRaw. Anything the function
        /// selects is discarded, and the caller receives only the affected-row count.
        /// </summary>
        public int StatOwnerModify(Guid? pGuid, string pName, int? pVersion)
        {
            // Parameters
            var p_guid = new NpgsqlParameter("@p_guid", SqlNullIfEmpty(pGuid));
            var p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
            // pVersion is bound as an int here, while StatServiceOnlineSet and UpdVersionAdd send
            // their version as a string.
            var p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty(pVersion));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_owner_modify(@p_guid, @p_name, @p_version)";

            // Return
            return Database.ExecuteSqlRaw(_rawSqlString, parameters: new [] { p_guid, p_name, p_version });
        }

        /// <summary>
        /// This is the task-returning twin of StatOwnerModify, with identical SQL and parameters.
        /// The two must be changed together if the function's argument list changes.
        /// </summary>
        public System.Threading.Tasks.Task<int> StatOwnerModifyAsync(Guid? pGuid, string pName, int? pVersion)
        {
            // Parameters
            var p_guid = new NpgsqlParameter("@p_guid", SqlNullIfEmpty(pGuid));
            var p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
            var p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty(pVersion));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_owner_modify(@p_guid, @p_name, @p_version)";

            // Return
            return Database.ExecuteSqlRawAsync(_rawSqlString, parameters: new [] { p_guid, p_name, p_version });
        }

        /// <summary>
        /// The function takes no arguments, so FromSqlRaw receives no parameters and the SQL text
        /// has no placeholders.
        /// </summary>
        public List<StatOwnersGet_Result> StatOwnersGet()
        {
            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_owners_get()";

            // Return
            return this.Set<StatOwnersGet_Result>().FromSqlRaw(_rawSqlString).ToList();
        }

        /// <summary>
        /// This is the asynchronous form of StatOwnersGet. The query runs when the returned task is
        /// awaited.
        /// </summary>
        public System.Threading.Tasks.Task<List<StatOwnersGet_Result>> StatOwnersGetAsync()
        {
            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_owners_get()";

            // Return
            return this.Set<StatOwnersGet_Result>().FromSqlRaw(_rawSqlString).ToListAsync();
        }

        /// <summary>
        /// Calls stat_service_online_set with a library Guid and a version string. The int returned
        /// is the affected-row count, not a status from the function.
        /// </summary>
        public int StatServiceOnlineSet(Guid? pLibraryid, string pVersion)
        {
            // Parameters
            var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty(pVersion));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_service_online_set(@p_libraryid, @p_version)";

            // Return
            return Database.ExecuteSqlRaw(_rawSqlString, parameters: new [] { p_libraryid, p_version });
        }

        /// <summary>
        /// Builds the same parameters and SQL as StatServiceOnlineSet and returns
        /// ExecuteSqlRawAsync's task unawaited.
        /// </summary>
        public System.Threading.Tasks.Task<int> StatServiceOnlineSetAsync(Guid? pLibraryid, string pVersion)
        {
            // Parameters
            var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty(pVersion));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_service_online_set(@p_libraryid, @p_version)";

            // Return
            return Database.ExecuteSqlRawAsync(_rawSqlString, parameters: new [] { p_libraryid, p_version });
        }

        /// <summary>
        /// Loads all rows of stat_services_get for one owner id. Filtering happens in the database
        /// function, not in LINQ here.
        /// </summary>
        public List<StatServicesGet_Result> StatServicesGet(Guid? pOwnerid)
        {
            // Parameters
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_services_get(@p_ownerid)";

            // Return
            return this.Set<StatServicesGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_ownerid }).ToList();
        }

        /// <summary>
        /// This is the asynchronous counterpart of StatServicesGet, with the same SQL and
        /// parameter.
        /// </summary>
        public System.Threading.Tasks.Task<List<StatServicesGet_Result>> StatServicesGetAsync(Guid? pOwnerid)
        {
            // Parameters
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_services_get(@p_ownerid)";

            // Return
            return this.Set<StatServicesGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_ownerid }).ToListAsync();
        }

        /// <summary>
        /// The placeholder order in the SQL fixes which function argument pLastid and pOwnerid land
        /// in. Swapping them in the text would send each value to the other's position.
        /// </summary>
        public List<StatStationsEventHistoryGet_Result> StatStationsEventHistoryGet(int? pLastid, Guid? pOwnerid)
        {
            // Parameters
            var p_lastid = new NpgsqlParameter("@p_lastid", SqlNullIfEmpty(pLastid));
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_stations_event_history_get(@p_lastid, @p_ownerid)";

            // Return
            return this.Set<StatStationsEventHistoryGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_lastid, p_ownerid }).ToList();
        }

        /// <summary>
        /// Builds the same two parameters as the synchronous version before returning the unawaited
        /// ToListAsync task.
        /// </summary>
        public System.Threading.Tasks.Task<List<StatStationsEventHistoryGet_Result>> StatStationsEventHistoryGetAsync(int? pLastid, Guid? pOwnerid)
        {
            // Parameters
            var p_lastid = new NpgsqlParameter("@p_lastid", SqlNullIfEmpty(pLastid));
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_stations_event_history_get(@p_lastid, @p_ownerid)";

            // Return
            return this.Set<StatStationsEventHistoryGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_lastid, p_ownerid }).ToListAsync();
        }

        /// <summary>
        /// Returns stat_stations_get rows for one owner id, fully materialized by ToList before the
        /// method returns.
        /// </summary>
        public List<StatStationsGet_Result> StatStationsGet(Guid? pOwnerid)
        {
            // Parameters
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_stations_get(@p_ownerid)";

            // Return
            return this.Set<StatStationsGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_ownerid }).ToList();
        }

        /// <summary>
        /// This is the task-returning form of StatStationsGet. The rows arrive only when the task
        /// completes.
        /// </summary>
        public System.Threading.Tasks.Task<List<StatStationsGet_Result>> StatStationsGetAsync(Guid? pOwnerid)
        {
            // Parameters
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.stat_stations_get(@p_ownerid)";

            // Return
            return this.Set<StatStationsGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_ownerid }).ToListAsync();
        }

        public int SysLoginAddNew(Guid? pOwnerid, string pLogin, string pPass, int? pRoletypeid, string pFirstname, string pSecondname, string pLastname, ref int? newid)
        {
            // Parameters
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var p_login = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin));
            // The password string is bound exactly as received. This method applies no
            // transformation or check to it.
            var p_pass = new NpgsqlParameter("@p_pass", SqlNullIfEmpty(pPass));
            var p_roletypeid = new NpgsqlParameter("@p_roletypeid", SqlNullIfEmpty(pRoletypeid));
            var p_firstname = new NpgsqlParameter("@p_firstname", SqlNullIfEmpty(pFirstname));
            var p_secondname = new NpgsqlParameter("@p_secondname", SqlNullIfEmpty(pSecondname));
            var p_lastname = new NpgsqlParameter("@p_lastname", SqlNullIfEmpty(pLastname));
            
            // @newid goes both ways. The caller's current newid is sent as the function's last
            // argument, and InputOutput direction lets the provider write a value back into
            // p_newid.Value.
            var p_newid = new NpgsqlParameter {
                ParameterName = "@newid",
                Direction = ParameterDirection.InputOutput,
                Value = SqlNullIfEmpty(newid),
                Size = Int32.MaxValue
            };

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.sys_login_add_new(@p_ownerid, @p_login, @p_pass, @p_roletypeid, @p_firstname, @p_secondname, @p_lastname, @newid)";

            // Return
            var _res = Database.ExecuteSqlRaw(_rawSqlString, parameters: new [] { p_ownerid, p_login, p_pass, p_roletypeid, p_firstname, p_secondname, p_lastname, p_newid });
            // This call must come after ExecuteSqlRaw. Only then can p_newid hold the written-back
            // value, which SqlRefResult copies into the caller's newid.
            SqlRefResult<int?>(p_newid, ref newid);
            // Here the caller gets the affected-row count. The id reaches the caller only through
            // the ref argument set on the previous line.
            return _res;
        }

        /// <summary>
        /// Runs sys_mainfirst_process without arguments and loads every row it returns into a list.
        /// </summary>
        public List<SysMainfirstProcess_Result> SysMainfirstProcess()
        {
            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.sys_mainfirst_process()";

            // Return
            return this.Set<SysMainfirstProcess_Result>().FromSqlRaw(_rawSqlString).ToList();
        }

        /// <summary>
        /// This is the asynchronous form of SysMainfirstProcess, with identical SQL.
        /// </summary>
        public System.Threading.Tasks.Task<List<SysMainfirstProcess_Result>> SysMainfirstProcessAsync()
        {
            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.sys_mainfirst_process()";

            // Return
            return this.Set<SysMainfirstProcess_Result>().FromSqlRaw(_rawSqlString).ToListAsync();
        }

        public int UpdVersionAdd(string pVersion, ref int? newid)
        {
            // Parameters
            var p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty(pVersion));
            
            // The InputOutput parameter carries the caller's newid in and lets the provider place
            // a value back before SqlRefResult reads it.
            var p_newid = new NpgsqlParameter {
                ParameterName = "@newid",
                Direction = ParameterDirection.InputOutput,
                Value = SqlNullIfEmpty(newid),
                Size = Int32.MaxValue
            };

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.upd_version_add(@p_version, @newid)";

            // Return
            var _res = Database.ExecuteSqlRaw(_rawSqlString, parameters: new [] { p_version, p_newid });
            // Copies p_newid's post-execution value into newid. If this line is dropped, the
            // caller's newid keeps the value it was passed in with.
            SqlRefResult<int?>(p_newid, ref newid);
            return _res;
        }

        /// <summary>
        /// pVersionid is an int?, the same type UpdVersionAdd hands back through newid, so that id
        /// can be passed straight in here. The return is the affected-row count.
        /// </summary>
        public int UpdVersionDescriptionAdd(int? pVersionid, string pDescription)
        {
            // Parameters
            var p_versionid = new NpgsqlParameter("@p_versionid", SqlNullIfEmpty(pVersionid));
            var p_description = new NpgsqlParameter("@p_description", SqlNullIfEmpty(pDescription));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.upd_version_description_add(@p_versionid, @p_description)";

            // Return
            return Database.ExecuteSqlRaw(_rawSqlString, parameters: new [] { p_versionid, p_description });
        }

        /// <summary>
        /// This is the task-returning twin of UpdVersionDescriptionAdd. Parameters are created at
        /// call time and the command runs when the task runs.
        /// </summary>
        public System.Threading.Tasks.Task<int> UpdVersionDescriptionAddAsync(int? pVersionid, string pDescription)
        {
            // Parameters
            var p_versionid = new NpgsqlParameter("@p_versionid", SqlNullIfEmpty(pVersionid));
            var p_description = new NpgsqlParameter("@p_description", SqlNullIfEmpty(pDescription));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.upd_version_description_add(@p_versionid, @p_description)";

            // Return
            return Database.ExecuteSqlRawAsync(_rawSqlString, parameters: new [] { p_versionid, p_description });
        }

        /// <summary>
        /// Loads every row of upd_versions_get with no arguments.
        /// </summary>
        public List<UpdVersionsGet_Result> UpdVersionsGet()
        {
            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.upd_versions_get()";

            // Return
            return this.Set<UpdVersionsGet_Result>().FromSqlRaw(_rawSqlString).ToList();
        }

        /// <summary>
        /// This is the asynchronous form of UpdVersionsGet.
        /// </summary>
        public System.Threading.Tasks.Task<List<UpdVersionsGet_Result>> UpdVersionsGetAsync()
        {
            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.upd_versions_get()";

            // Return
            return this.Set<UpdVersionsGet_Result>().FromSqlRaw(_rawSqlString).ToListAsync();
        }

        /// <summary>
        /// Sends nine nullable arguments, each first passed through SqlNullIfEmpty. Date range,
        /// sort id, sort direction and paging values go to the database function as plain values,
        /// so ToList loads exactly the rows that function returns, and no sorting or paging is
        /// applied in LINQ here.
        /// </summary>
        public List<WebAcsAdvancedEventsGet_Result> WebAcsAdvancedEventsGet(int? pLevel, int? pLevelid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            // Parameters
            var p_level = new NpgsqlParameter("@p_level", SqlNullIfEmpty(pLevel));
            var p_levelid = new NpgsqlParameter("@p_levelid", SqlNullIfEmpty(pLevelid));
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            // Both DateTime values are passed as they are. How their Kind maps to a PostgreSQL
            // timestamp type is left to Npgsql's own rules.
            var p_datestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
            var p_dateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
            var p_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
            var p_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
            // The row count per page and the offset are sent as separate ints. This method
            // computes neither value.
            var p_rowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
            var p_rowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.web_acs_advanced_events_get(@p_level, @p_levelid, @p_ownerid, @p_datestart, @p_dateend, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

            // Return
            return this.Set<WebAcsAdvancedEventsGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_level, p_levelid, p_ownerid, p_datestart, p_dateend, p_sortid, p_sortdirection, p_rowsonpage, p_rowsoffset }).ToList();
        }

        /// <summary>
        /// Builds the same nine parameters and SQL as WebAcsAdvancedEventsGet and returns the
        /// unawaited ToListAsync task. The caller must await it before using this context again.
        /// </summary>
        public System.Threading.Tasks.Task<List<WebAcsAdvancedEventsGet_Result>> WebAcsAdvancedEventsGetAsync(int? pLevel, int? pLevelid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            // Parameters
            var p_level = new NpgsqlParameter("@p_level", SqlNullIfEmpty(pLevel));
            var p_levelid = new NpgsqlParameter("@p_levelid", SqlNullIfEmpty(pLevelid));
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var p_datestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
            var p_dateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
            var p_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
            var p_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
            var p_rowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
            var p_rowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.web_acs_advanced_events_get(@p_level, @p_levelid, @p_ownerid, @p_datestart, @p_dateend, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

            // Return
            return this.Set<WebAcsAdvancedEventsGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_level, p_levelid, p_ownerid, p_datestart, p_dateend, p_sortid, p_sortdirection, p_rowsonpage, p_rowsoffset }).ToListAsync();
        }

        public int WebAcsAntennaModify(int? pAntennaid, string pAntennaname, int? pReaderportnumber, int? pZoneid, int? pReaderid, ref int? newid)
        {
            // Parameters
            var p_antennaid = new NpgsqlParameter("@p_antennaid", SqlNullIfEmpty(pAntennaid));
            var p_antennaname = new NpgsqlParameter("@p_antennaname", SqlNullIfEmpty(pAntennaname));
            var p_readerportnumber = new NpgsqlParameter("@p_readerportnumber", SqlNullIfEmpty(pReaderportnumber));
            var p_zoneid = new NpgsqlParameter("@p_zoneid", SqlNullIfEmpty(pZoneid));
            var p_readerid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));
            
            // This is the same InputOutput setup as the other ref-newid methods. Whatever newid
            // holds on entry is sent as the function's last argument.
            var p_newid = new NpgsqlParameter {
                ParameterName = "@newid",
                Direction = ParameterDirection.InputOutput,
                Value = SqlNullIfEmpty(newid),
                Size = Int32.MaxValue
            };

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.web_acs_antenna_modify(@p_antennaid, @p_antennaname, @p_readerportnumber, @p_zoneid, @p_readerid, @newid)";

            // Return
            var _res = Database.ExecuteSqlRaw(_rawSqlString, parameters: new [] { p_antennaid, p_antennaname, p_readerportnumber, p_zoneid, p_readerid, p_newid });
            // Runs only after ExecuteSqlRaw has completed, so the value copied into newid is the
            // one present after the command ran.
            SqlRefResult<int?>(p_newid, ref newid);
            // The method's int is the affected-row count. Any id from this call reaches the caller
            // through newid.
            return _res;
        }

        /// <summary>
        /// Reads all rows of web_acs_direction_types_get, which takes no arguments.
        /// </summary>
        public List<WebAcsDirectionTypesGet_Result> WebAcsDirectionTypesGet()
        {
            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.web_acs_direction_types_get()";

            // Return
            return this.Set<WebAcsDirectionTypesGet_Result>().FromSqlRaw(_rawSqlString).ToList();
        }

        /// <summary>
        /// This is the asynchronous form of WebAcsDirectionTypesGet, with the same SQL text.
        /// </summary>
        public System.Threading.Tasks.Task<List<WebAcsDirectionTypesGet_Result>> WebAcsDirectionTypesGetAsync()
        {
            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.web_acs_direction_types_get()";

            // Return
            return this.Set<WebAcsDirectionTypesGet_Result>().FromSqlRaw(_rawSqlString).ToListAsync();
        }

        public int WebAcsEntranceModify(int? pEntranceid, string pEntrancename, Guid? pLibraryid, ref int? newid)
        {
            // Parameters
            var p_entranceid = new NpgsqlParameter("@p_entranceid", SqlNullIfEmpty(pEntranceid));
            var p_entrancename = new NpgsqlParameter("@p_entrancename", SqlNullIfEmpty(pEntrancename));
            var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            
            // @newid must keep InputOutput direction. With plain input direction, the provider
            // would have no parameter to write into, and SqlRefResult would read back only what
            // was sent.
            var p_newid = new NpgsqlParameter {
                ParameterName = "@newid",
                Direction = ParameterDirection.InputOutput,
                Value = SqlNullIfEmpty(newid),
                Size = Int32.MaxValue
            };

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.web_acs_entrance_modify(@p_entranceid, @p_entrancename, @p_libraryid, @newid)";

            // Return
            var _res = Database.ExecuteSqlRaw(_rawSqlString, parameters: new [] { p_entranceid, p_entrancename, p_libraryid, p_newid });
            // Copies the parameter's final value into the caller's newid once execution has
            // returned.
            SqlRefResult<int?>(p_newid, ref newid);
            return _res;
        }

        /// <summary>
        /// Works like WebAcsAdvancedEventsGet but selects by library Guid instead of level and
        /// level id, with eight arguments. ToList runs the query and loads all returned rows before
        /// this method returns.
        /// </summary>
        public List<WebAcsEventsGet_Result> WebAcsEventsGet(Guid? pLibraryid, Guid? pOwnerid, DateTime? pDatestart, DateTime? pDateend, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            // Parameters
            var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            // Start and end dates are sent as separate nullable arguments. Any check that the
            // start is not after the end is left to the database function.
            var p_datestart = new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart));
            var p_dateend = new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend));
            var p_sortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid));
            var p_sortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection));
            var p_rowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage));
            var p_rowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset));

            // RawSqlString;
            var _rawSqlString = "SELECT * FROM public.web_acs_events_get(@p_libraryid, @p_ownerid, @p_datestart, @p_dateend, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

            // Return
            return this.Set<WebAcsEventsGet_Result>().FromSqlRaw(_rawSqlString, parameters: new [] { p_libraryid, p_ownerid, p_datestart, p_dateend, p_sortid, p_sortdirection, p_rowsonpage, p_rowsoffset }).ToList();
        }
    }
}
