/*
 * Exposes PostgreSQL functions in the public schema as typed methods on the EF Core context,
 * mostly in a blocking and a Task-returning pair. Every method wraps its arguments in named
 * NpgsqlParameter objects after passing each one through SqlNullIfEmpty, builds a SELECT * FROM
 * public.function(...) call, and hands both to EF Core. Reading methods map the function's rows
 * onto a result type through Set<T>().FromSqlRaw and materialize them into a List. Writing methods
 * run the call through Database.ExecuteSqlRaw and return an integer count instead of rows. No
 * state is shared between methods beyond the context and its connection, and no method requires
 * another to run first.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Service.Models.AppDbContext
{
    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Sends camera and registrator settings to public.prop_face_detect_modify, keyed by login
        /// id and owner id. Each argument is bound as SqlNullIfEmpty returns it, so the function
        /// sees that helper's result for missing values, not the raw C# argument.
        /// </summary>
        public int PropFaceDetectModify(int? pLoginid, Guid? pOwnerid, int? pCameraid, string pCameraaddress, string pRegistratoraddress, int? pRegistratorport, int? pCamerachannel, string pRegistratorlogin)
        {
            var pLoginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var pCameraidParameter = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty(pCameraid));
            var pCameraaddressParameter = new NpgsqlParameter("@p_cameraaddress", SqlNullIfEmpty(pCameraaddress));
            var pRegistratoraddressParameter = new NpgsqlParameter("@p_registratoraddress", SqlNullIfEmpty(pRegistratoraddress));
            var pRegistratorportParameter = new NpgsqlParameter("@p_registratorport", SqlNullIfEmpty(pRegistratorport));
            var pCamerachannelParameter = new NpgsqlParameter("@p_camerachannel", SqlNullIfEmpty(pCamerachannel));
            var pRegistratorloginParameter = new NpgsqlParameter("@p_registratorlogin", SqlNullIfEmpty(pRegistratorlogin));
            // The function is called with positional arguments, so the placeholder order in this
            // string must follow the function's parameter order in the database. The names only
            // link each placeholder to its NpgsqlParameter, and the order of the parameter objects
            // passed below does not affect that link.
            var query = @"SELECT * FROM public.prop_face_detect_modify(@p_loginid, @p_ownerid, @p_cameraid, @p_cameraaddress, @p_registratoraddress, @p_registratorport, @p_camerachannel, @p_registratorlogin)";
            // ExecuteSqlRaw runs the statement without reading its result set, so any value the
            // function returns is discarded. The int handed back is the count the provider reports
            // for the command.
            return this.Database.ExecuteSqlRaw(query, pLoginidParameter, pOwneridParameter, pCameraidParameter, pCameraaddressParameter, pRegistratoraddressParameter, pRegistratorportParameter, pCamerachannelParameter, pRegistratorloginParameter);
        }

        /// <summary>
        /// Same database call as PropFaceDetectModify. The method is not async: parameters are
        /// built synchronously and the Task from ExecuteSqlRawAsync is returned unawaited, so a
        /// failure while building parameters throws at call time, while database errors appear when
        /// the task is awaited. No cancellation token is passed.
        /// </summary>
        public Task<int> PropFaceDetectModifyAsync(int? pLoginid, Guid? pOwnerid, int? pCameraid, string pCameraaddress, string pRegistratoraddress, int? pRegistratorport, int? pCamerachannel, string pRegistratorlogin)
        {
            var pLoginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var pCameraidParameter = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty(pCameraid));
            var pCameraaddressParameter = new NpgsqlParameter("@p_cameraaddress", SqlNullIfEmpty(pCameraaddress));
            var pRegistratoraddressParameter = new NpgsqlParameter("@p_registratoraddress", SqlNullIfEmpty(pRegistratoraddress));
            var pRegistratorportParameter = new NpgsqlParameter("@p_registratorport", SqlNullIfEmpty(pRegistratorport));
            var pCamerachannelParameter = new NpgsqlParameter("@p_camerachannel", SqlNullIfEmpty(pCamerachannel));
            var pRegistratorloginParameter = new NpgsqlParameter("@p_registratorlogin", SqlNullIfEmpty(pRegistratorlogin));
            var query = @"SELECT * FROM public.prop_face_detect_modify(@p_loginid, @p_ownerid, @p_cameraid, @p_cameraaddress, @p_registratoraddress, @p_registratorport, @p_camerachannel, @p_registratorlogin)";
            return this.Database.ExecuteSqlRawAsync(query, pLoginidParameter, pOwneridParameter, pCameraidParameter, pCameraaddressParameter, pRegistratoraddressParameter, pRegistratorportParameter, pCamerachannelParameter, pRegistratorloginParameter);
        }

        /// <summary>
        /// Reads proxy settings for a login and owner. FromSqlRaw needs PropProxyGet_Result to be
        /// part of the context's model, and because the query is SELECT *, every mapped property of
        /// that type needs a matching column in the function's output or materialization fails.
        /// </summary>
        public List<PropProxyGet_Result> PropProxyGet(int? pLoginid, Guid? pOwnerid)
        {
            var pLoginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.prop_proxy_get(@p_loginid, @p_ownerid)";
            // ToList runs the query at once. A function that returns no rows yields an empty list.
            return this.Set<PropProxyGet_Result>().FromSqlRaw(query, pLoginidParameter, pOwneridParameter).ToList();
        }

        /// <summary>
        /// ToListAsync starts the query when called, and the task is returned unawaited. The same
        /// context must not start another operation before this task completes, since EF Core
        /// contexts do not support concurrent operations.
        /// </summary>
        public Task<List<PropProxyGet_Result>> PropProxyGetAsync(int? pLoginid, Guid? pOwnerid)
        {
            var pLoginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.prop_proxy_get(@p_loginid, @p_ownerid)";
            return this.Set<PropProxyGet_Result>().FromSqlRaw(query, pLoginidParameter, pOwneridParameter).ToListAsync();
        }

        /// <summary>
        /// Writes the proxy settings: the use flag, address, port, the authentication flag, and the
        /// login and password. The signature requires all eight values together, so a caller
        /// changing one setting still supplies the others. How nulls are treated is decided by the
        /// database function.
        /// </summary>
        public int PropProxyModify(int? pLoginid, Guid? pOwnerid, bool? pIsuseproxy, string pProxyaddress, int? pProxyport, bool? pIsauthrequired, string pProxylogin, string pProxypassword)
        {
            var pLoginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var pIsuseproxyParameter = new NpgsqlParameter("@p_isuseproxy", SqlNullIfEmpty(pIsuseproxy));
            var pProxyaddressParameter = new NpgsqlParameter("@p_proxyaddress", SqlNullIfEmpty(pProxyaddress));
            var pProxyportParameter = new NpgsqlParameter("@p_proxyport", SqlNullIfEmpty(pProxyport));
            var pIsauthrequiredParameter = new NpgsqlParameter("@p_isauthrequired", SqlNullIfEmpty(pIsauthrequired));
            var pProxyloginParameter = new NpgsqlParameter("@p_proxylogin", SqlNullIfEmpty(pProxylogin));
            var pProxypasswordParameter = new NpgsqlParameter("@p_proxypassword", SqlNullIfEmpty(pProxypassword));
            // The proxy login and password are sent as bound parameter values rather than text
            // inside the SQL string.
            var query = @"SELECT * FROM public.prop_proxy_modify(@p_loginid, @p_ownerid, @p_isuseproxy, @p_proxyaddress, @p_proxyport, @p_isauthrequired, @p_proxylogin, @p_proxypassword)";
            return this.Database.ExecuteSqlRaw(query, pLoginidParameter, pOwneridParameter, pIsuseproxyParameter, pProxyaddressParameter, pProxyportParameter, pIsauthrequiredParameter, pProxyloginParameter, pProxypasswordParameter);
        }

        /// <summary>
        /// Task-returning form of PropProxyModify. As with the other async variants here, the
        /// parameters are built before the task exists, and no cancellation token is passed.
        /// </summary>
        public Task<int> PropProxyModifyAsync(int? pLoginid, Guid? pOwnerid, bool? pIsuseproxy, string pProxyaddress, int? pProxyport, bool? pIsauthrequired, string pProxylogin, string pProxypassword)
        {
            var pLoginidParameter = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var pIsuseproxyParameter = new NpgsqlParameter("@p_isuseproxy", SqlNullIfEmpty(pIsuseproxy));
            var pProxyaddressParameter = new NpgsqlParameter("@p_proxyaddress", SqlNullIfEmpty(pProxyaddress));
            var pProxyportParameter = new NpgsqlParameter("@p_proxyport", SqlNullIfEmpty(pProxyport));
            var pIsauthrequiredParameter = new NpgsqlParameter("@p_isauthrequired", SqlNullIfEmpty(pIsauthrequired));
            var pProxyloginParameter = new NpgsqlParameter("@p_proxylogin", SqlNullIfEmpty(pProxylogin));
            var pProxypasswordParameter = new NpgsqlParameter("@p_proxypassword", SqlNullIfEmpty(pProxypassword));
            var query = @"SELECT * FROM public.prop_proxy_modify(@p_loginid, @p_ownerid, @p_isuseproxy, @p_proxyaddress, @p_proxyport, @p_isauthrequired, @p_proxylogin, @p_proxypassword)";
            return this.Database.ExecuteSqlRawAsync(query, pLoginidParameter, pOwneridParameter, pIsuseproxyParameter, pProxyaddressParameter, pProxyportParameter, pIsauthrequiredParameter, pProxyloginParameter, pProxypasswordParameter);
        }

        /// <summary>
        /// Fetches device data rows for an owner. pLastid is passed unchanged to
        /// public.stat_device_data_get, so any filtering by that id happens inside the function
        /// rather than in this method.
        /// </summary>
        public List<StatDeviceDataGet_Result> StatDeviceDataGet(int? pLastid, Guid? pOwnerid)
        {
            var pLastidParameter = new NpgsqlParameter("@p_lastid", SqlNullIfEmpty(pLastid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_device_data_get(@p_lastid, @p_ownerid)";
            return this.Set<StatDeviceDataGet_Result>().FromSqlRaw(query, pLastidParameter, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Task-returning form of StatDeviceDataGet. The same result-type and column-mapping rules
        /// apply.
        /// </summary>
        public Task<List<StatDeviceDataGet_Result>> StatDeviceDataGetAsync(int? pLastid, Guid? pOwnerid)
        {
            var pLastidParameter = new NpgsqlParameter("@p_lastid", SqlNullIfEmpty(pLastid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_device_data_get(@p_lastid, @p_ownerid)";
            return this.Set<StatDeviceDataGet_Result>().FromSqlRaw(query, pLastidParameter, pOwneridParameter).ToListAsync();
        }

        /// <summary>
        /// Lists devices for one owner. This method takes no last id, so any limiting of the
        /// returned rows is left to public.stat_devices_get.
        /// </summary>
        public List<StatDevicesGet_Result> StatDevicesGet(Guid? pOwnerid)
        {
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_devices_get(@p_ownerid)";
            return this.Set<StatDevicesGet_Result>().FromSqlRaw(query, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Task-returning form of StatDevicesGet.
        /// </summary>
        public Task<List<StatDevicesGet_Result>> StatDevicesGetAsync(Guid? pOwnerid)
        {
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_devices_get(@p_ownerid)";
            return this.Set<StatDevicesGet_Result>().FromSqlRaw(query, pOwneridParameter).ToListAsync();
        }

        /// <summary>
        /// Fetches gate counter rows for an owner, passing pLastid through to
        /// public.stat_gates_counters_get in the same way as StatDeviceDataGet.
        /// </summary>
        public List<StatGatesCountersGet_Result> StatGatesCountersGet(int? pLastid, Guid? pOwnerid)
        {
            var pLastidParameter = new NpgsqlParameter("@p_lastid", SqlNullIfEmpty(pLastid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_gates_counters_get(@p_lastid, @p_ownerid)";
            return this.Set<StatGatesCountersGet_Result>().FromSqlRaw(query, pLastidParameter, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Task-returning form of StatGatesCountersGet.
        /// </summary>
        public Task<List<StatGatesCountersGet_Result>> StatGatesCountersGetAsync(int? pLastid, Guid? pOwnerid)
        {
            var pLastidParameter = new NpgsqlParameter("@p_lastid", SqlNullIfEmpty(pLastid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_gates_counters_get(@p_lastid, @p_ownerid)";
            return this.Set<StatGatesCountersGet_Result>().FromSqlRaw(query, pLastidParameter, pOwneridParameter).ToListAsync();
        }

        /// <summary>
        /// Same shape as StatGatesCountersGet, but it reads from public.stat_gates_eas_get into
        /// StatGatesEasGet_Result. Columns must match that type's mapped properties.
        /// </summary>
        public List<StatGatesEasGet_Result> StatGatesEasGet(int? pLastid, Guid? pOwnerid)
        {
            var pLastidParameter = new NpgsqlParameter("@p_lastid", SqlNullIfEmpty(pLastid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_gates_eas_get(@p_lastid, @p_ownerid)";
            return this.Set<StatGatesEasGet_Result>().FromSqlRaw(query, pLastidParameter, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Task-returning form of StatGatesEasGet.
        /// </summary>
        public Task<List<StatGatesEasGet_Result>> StatGatesEasGetAsync(int? pLastid, Guid? pOwnerid)
        {
            var pLastidParameter = new NpgsqlParameter("@p_lastid", SqlNullIfEmpty(pLastid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_gates_eas_get(@p_lastid, @p_ownerid)";
            return this.Set<StatGatesEasGet_Result>().FromSqlRaw(query, pLastidParameter, pOwneridParameter).ToListAsync();
        }

        /// <summary>
        /// Reads gate event history for an owner from public.stat_gates_event_history_get, with
        /// pLastid passed through unchanged like the other readers that take a last id.
        /// </summary>
        public List<StatGatesEventHistoryGet_Result> StatGatesEventHistoryGet(int? pLastid, Guid? pOwnerid)
        {
            var pLastidParameter = new NpgsqlParameter("@p_lastid", SqlNullIfEmpty(pLastid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_gates_event_history_get(@p_lastid, @p_ownerid)";
            return this.Set<StatGatesEventHistoryGet_Result>().FromSqlRaw(query, pLastidParameter, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Task-returning form of StatGatesEventHistoryGet.
        /// </summary>
        public Task<List<StatGatesEventHistoryGet_Result>> StatGatesEventHistoryGetAsync(int? pLastid, Guid? pOwnerid)
        {
            var pLastidParameter = new NpgsqlParameter("@p_lastid", SqlNullIfEmpty(pLastid));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_gates_event_history_get(@p_lastid, @p_ownerid)";
            return this.Set<StatGatesEventHistoryGet_Result>().FromSqlRaw(query, pLastidParameter, pOwneridParameter).ToListAsync();
        }

        /// <summary>
        /// Reads gate information rows for one owner. It takes only the owner id and no last id.
        /// </summary>
        public List<StatGatesInfoGet_Result> StatGatesInfoGet(Guid? pOwnerid)
        {
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_gates_info_get(@p_ownerid)";
            return this.Set<StatGatesInfoGet_Result>().FromSqlRaw(query, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Task-returning form of StatGatesInfoGet.
        /// </summary>
        public Task<List<StatGatesInfoGet_Result>> StatGatesInfoGetAsync(Guid? pOwnerid)
        {
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_gates_info_get(@p_ownerid)";
            return this.Set<StatGatesInfoGet_Result>().FromSqlRaw(query, pOwneridParameter).ToListAsync();
        }

        /// <summary>
        /// Unlike the other methods here, takes no owner or login id. It sends a payment date, a
        /// payment demo mode as an int, and five last-seen ids as long values. The readers above
        /// accept their last id as int?, whose range ends at 2,147,483,647, while these ids are
        /// 64-bit.
        /// </summary>
        public int StatInternalUpdate(DateTime? pPaymentdate, int? pPaymentdemomode, long? pLastdevicedataid, long? pLastgateeventsid, long? pLastgatealarmsid, long? pLastgatecountersid, long? pLaststyationeventsid)
        {
            var pPaymentdateParameter = new NpgsqlParameter("@p_paymentdate", SqlNullIfEmpty(pPaymentdate));
            var pPaymentdemomodeParameter = new NpgsqlParameter("@p_paymentdemomode", SqlNullIfEmpty(pPaymentdemomode));
            var pLastdeviceDataidParameter = new NpgsqlParameter("@p_lastdevicedataid", SqlNullIfEmpty(pLastdevicedataid));
            var pLastgateeventsidParameter = new NpgsqlParameter("@p_lastgateeventsid", SqlNullIfEmpty(pLastgateeventsid));
            var pLastgatealarmsidParameter = new NpgsqlParameter("@p_lastgatealarmsid", SqlNullIfEmpty(pLastgatealarmsid));
            var pLastgatecountersidParameter = new NpgsqlParameter("@p_lastgatecountersid", SqlNullIfEmpty(pLastgatecountersid));
            var pLaststyationeventsidParameter = new NpgsqlParameter("@p_laststyationeventsid", SqlNullIfEmpty(pLaststyationeventsid));
            // Seven placeholders map positionally to public.stat_internal_update. A new argument
            // must be placed at the same position in this string and in the function signature.
            var query = @"SELECT * FROM public.stat_internal_update(@p_paymentdate, @p_paymentdemomode, @p_lastdevicedataid, @p_lastgateeventsid, @p_lastgatealarmsid, @p_lastgatecountersid, @p_laststyationeventsid)";
            // Returns the provider's count for the command, not anything produced by
            // stat_internal_update.
            return this.Database.ExecuteSqlRaw(query, pPaymentdateParameter, pPaymentdemomodeParameter, pLastdeviceDataidParameter, pLastgateeventsidParameter, pLastgatealarmsidParameter, pLastgatecountersidParameter, pLaststyationeventsidParameter);
        }

        /// <summary>
        /// Task-returning form of StatInternalUpdate, with the same seven positional arguments in
        /// the same order.
        /// </summary>
        public Task<int> StatInternalUpdateAsync(DateTime? pPaymentdate, int? pPaymentdemomode, long? pLastdevicedataid, long? pLastgateeventsid, long? pLastgatealarmsid, long? pLastgatecountersid, long? pLaststyationeventsid)
        {
            var pPaymentdateParameter = new NpgsqlParameter("@p_paymentdate", SqlNullIfEmpty(pPaymentdate));
            var pPaymentdemomodeParameter = new NpgsqlParameter("@p_paymentdemomode", SqlNullIfEmpty(pPaymentdemomode));
            var pLastdeviceDataidParameter = new NpgsqlParameter("@p_lastdevicedataid", SqlNullIfEmpty(pLastdevicedataid));
            var pLastgateeventsidParameter = new NpgsqlParameter("@p_lastgateeventsid", SqlNullIfEmpty(pLastgateeventsid));
            var pLastgatealarmsidParameter = new NpgsqlParameter("@p_lastgatealarmsid", SqlNullIfEmpty(pLastgatealarmsid));
            var pLastgatecountersidParameter = new NpgsqlParameter("@p_lastgatecountersid", SqlNullIfEmpty(pLastgatecountersid));
            var pLaststyationeventsidParameter = new NpgsqlParameter("@p_laststyationeventsid", SqlNullIfEmpty(pLaststyationeventsid));
            var query = @"SELECT * FROM public.stat_internal_update(@p_paymentdate, @p_paymentdemomode, @p_lastdevicedataid, @p_lastgateeventsid, @p_lastgatealarmsid, @p_lastgatecountersid, @p_laststyationeventsid)";
            return this.Database.ExecuteSqlRawAsync(query, pPaymentdateParameter, pPaymentdemomodeParameter, pLastdeviceDataidParameter, pLastgateeventsidParameter, pLastgatealarmsidParameter, pLastgatecountersidParameter, pLaststyationeventsidParameter);
        }

        /// <summary>
        /// Reads the rows of public.stat_internals_get. FromSqlRaw is given no parameter objects,
        /// so this query must not contain placeholders.
        /// </summary>
        public List<StatInternalsGet_Result> StatInternalsGet()
        {
            var query = "SELECT * FROM public.stat_internals_get()";
            return this.Set<StatInternalsGet_Result>().FromSqlRaw(query).ToList();
        }

        /// <summary>
        /// Task-returning form of StatInternalsGet.
        /// </summary>
        public Task<List<StatInternalsGet_Result>> StatInternalsGetAsync()
        {
            var query = "SELECT * FROM public.stat_internals_get()";
            return this.Set<StatInternalsGet_Result>().FromSqlRaw(query).ToListAsync();
        }

        /// <summary>
        /// Lists library records for one owner, mapped onto StatLibrariesGet_Result by column name.
        /// </summary>
        public List<StatLibrariesGet_Result> StatLibrariesGet(Guid? pOwnerid)
        {
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_libraries_get(@p_ownerid)";
            return this.Set<StatLibrariesGet_Result>().FromSqlRaw(query, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Task-returning form of StatLibrariesGet.
        /// </summary>
        public Task<List<StatLibrariesGet_Result>> StatLibrariesGetAsync(Guid? pOwnerid)
        {
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var query = "SELECT * FROM public.stat_libraries_get(@p_ownerid)";
            return this.Set<StatLibrariesGet_Result>().FromSqlRaw(query, pOwneridParameter).ToListAsync();
        }

        /// <summary>
        /// Writes a library record identified by pGuid, with its name, full name, manager, phone,
        /// address, a tag service count and a hash string, and the owner id. The hash is forwarded
        /// exactly as the caller supplies it; nothing here computes or checks it against the count.
        /// </summary>
        public int StatLibraryModify(Guid? pGuid, string pName, string pFullname, string pManager, string pPhone, string pAddress, int? pTagservicecount, string pTagservicecounthash, Guid? pOwnerid)
        {
            var pGuidParameter = new NpgsqlParameter("@p_guid", SqlNullIfEmpty(pGuid));
            var pNameParameter = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
            var pFullnameParameter = new NpgsqlParameter("@p_fullname", SqlNullIfEmpty(pFullname));
            var pManagerParameter = new NpgsqlParameter("@p_manager", SqlNullIfEmpty(pManager));
            var pPhoneParameter = new NpgsqlParameter("@p_phone", SqlNullIfEmpty(pPhone));
            var pAddressParameter = new NpgsqlParameter("@p_address", SqlNullIfEmpty(pAddress));
            var pTagservicecountParameter = new NpgsqlParameter("@p_tagservicecount", SqlNullIfEmpty(pTagservicecount));
            var pTagservicecounthashParameter = new NpgsqlParameter("@p_tagservicecounthash", SqlNullIfEmpty(pTagservicecounthash));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            // Nine placeholders map positionally to public.stat_library_modify. The owner id comes
            // last here, while in the other calls in this class it follows the login id or last
            // id.
            var query = @"SELECT * FROM public.stat_library_modify(@p_guid, @p_name, @p_fullname, @p_manager, @p_phone, @p_address, @p_tagservicecount, @p_tagservicecounthash, @p_ownerid)";
            return this.Database.ExecuteSqlRaw(query, pGuidParameter, pNameParameter, pFullnameParameter, pManagerParameter, pPhoneParameter, pAddressParameter, pTagservicecountParameter, pTagservicecounthashParameter, pOwneridParameter);
        }
    }

}
