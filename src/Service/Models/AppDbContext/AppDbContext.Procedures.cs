/*
 * Exposes PostgreSQL functions in the public schema as methods on the EF Core context, so callers
 * pass C# values and get back either typed rows or an integer from ADO.NET. Each method builds one
 * NpgsqlParameter per argument, passing the argument through SqlNullIfEmpty first. It then puts
 * matching named placeholders into a fixed SELECT * FROM function(...) text. Row-returning methods
 * read through Set<T>().FromSqlRaw into result types registered in the model. The rest call
 * Database.ExecuteSqlRaw, which runs the statement without reading its rows. Sync and async twins
 * use identical SQL and parameters and differ only in the EF call. No method keeps state between
 * calls.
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
        /// Asynchronously reads the function's result set for one serial-number string. The SQL
        /// text is fixed and only the value travels as a parameter, so pSn cannot change the
        /// statement.
        /// </summary>
        public async Task<List<FdSafeKeeperCameraGet_Result>> FdSafeKeeperCameraGetAsync ( string pSn )
        {
            // The parameter name keeps the @ prefix and must match the placeholder in sqlCommand
            // exactly. If one is renamed without the other, the placeholder is left unbound and
            // the command fails at the database.
            NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty( pSn ));

            // The $@ prefix has no interpolation holes here, so the string is constant. FromSqlRaw
            // runs this text as written, so values must stay in parameters rather than be spliced
            // into it.
            string sqlCommand = $@"SELECT * FROM public.fd_safe_keeper_camera_get(@p_sn)";

            // Set<T>() resolves only if FdSafeKeeperCameraGet_Result is part of the model. EF maps
            // result columns to properties by name, so the function must return a column for every
            // mapped property or materialization throws. Zero rows gives an empty list, not null.
            return await Set<FdSafeKeeperCameraGet_Result>().FromSqlRaw(sqlCommand, p_sn).ToListAsync();
        }

        /// <summary>
        /// Synchronously calls the online-set function for a library id and a version. Both values
        /// are bound even when null, so the function always receives two arguments and decides for
        /// itself what a missing value means.
        /// </summary>
        public int FdServiceOnlineSet ( Guid? pLibraryid, string pVersion )
        {
            NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty( pLibraryid ));
            NpgsqlParameter p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty( pVersion ));

            string sqlCommand = $@"SELECT * FROM public.fd_service_online_set(@p_libraryid, @p_version)";

            // ExecuteSqlRaw runs the SELECT as a non-query: the function executes and its side
            // effects take place, but any rows it returns are discarded. The int is the
            // affected-row figure ADO.NET reports, not a value produced by the function.
            return Database.ExecuteSqlRaw(sqlCommand, p_libraryid, p_version);
        }

        /// <summary>
        /// Async twin of FdServiceOnlineSet, with the same SQL and binding. No cancellation token
        /// is passed, so the call runs until the database answers or the command timeout ends it.
        /// </summary>
        public async Task<int> FdServiceOnlineSetAsync ( Guid? pLibraryid, string pVersion )
        {
            NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty( pLibraryid ));
            NpgsqlParameter p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty( pVersion ));

            string sqlCommand = $@"SELECT * FROM public.fd_service_online_set(@p_libraryid, @p_version)";

            return await Database.ExecuteSqlRawAsync(sqlCommand, p_libraryid, p_version);
        }

        /// <summary>
        /// Synchronously calls the function with a serial number and a nullable camera id. A null
        /// pCameraid is still bound, so the function receives its two arguments in the order
        /// written in sqlCommand.
        /// </summary>
        public int FdStationCameraAddModify ( string pSn, int? pCameraid )
        {
            NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty( pSn ));
            NpgsqlParameter p_cameraid = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty( pCameraid ));

            string sqlCommand = $@"SELECT * FROM public.fd_station_camera_add_modify(@p_sn, @p_cameraid)";

            return Database.ExecuteSqlRaw(sqlCommand, p_sn, p_cameraid);
        }

        public async Task<int> FdStationCameraAddModifyAsync ( string pSn, int? pCameraid )
        {
            NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty( pSn ));
            NpgsqlParameter p_cameraid = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty( pCameraid ));

            string sqlCommand = $@"SELECT * FROM public.fd_station_camera_add_modify(@p_sn, @p_cameraid)";

            return await Database.ExecuteSqlRawAsync(sqlCommand, p_sn, p_cameraid);
        }

        /// <summary>
        /// Synchronously returns the function's rows for a serial number. ToList materializes every
        /// row before returning, so the caller gets a complete in-memory list rather than an open
        /// query.
        /// </summary>
        public List<FdStationCameraFullInfoGet_Result> FdStationCameraFullInfoGet ( string pSn )
        {
            NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty( pSn ));

            string sqlCommand = $@"SELECT * FROM public.fd_station_camera_full_info_get(@p_sn)";

            // Nothing is composed onto FromSqlRaw before ToList, so EF sends the text as written.
            // Adding Where or OrderBy would make EF wrap this text as a subquery, which is
            // possible only because it is a plain SELECT.
            return Set<FdStationCameraFullInfoGet_Result>().FromSqlRaw(sqlCommand, p_sn).ToList();
        }

        public async Task<List<FdStationCameraFullInfoGet_Result>> FdStationCameraFullInfoGetAsync ( string pSn )
        {
            NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty( pSn ));

            string sqlCommand = $@"SELECT * FROM public.fd_station_camera_full_info_get(@p_sn)";

            return await Set<FdStationCameraFullInfoGet_Result>().FromSqlRaw(sqlCommand, p_sn).ToListAsync();
        }

        /// <summary>
        /// Uses the same pattern as FdStationCameraFullInfoGet but a different function and result
        /// type. Whatever SqlNullIfEmpty returns for pSn is the value bound, and an empty result
        /// set comes back as an empty list.
        /// </summary>
        public List<FdStationCameraGet_Result> FdStationCameraGet ( string pSn )
        {
            NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty( pSn ));

            string sqlCommand = $@"SELECT * FROM public.fd_station_camera_get(@p_sn)";

            return Set<FdStationCameraGet_Result>().FromSqlRaw(sqlCommand, p_sn).ToList();
        }

        public async Task<List<FdStationCameraGet_Result>> FdStationCameraGetAsync ( string pSn )
        {
            NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty( pSn ));

            string sqlCommand = $@"SELECT * FROM public.fd_station_camera_get(@p_sn)";

            return await Set<FdStationCameraGet_Result>().FromSqlRaw(sqlCommand, p_sn).ToListAsync();
        }

        /// <summary>
        /// Reads rows for a library id. Guid? lets callers pass no id; like every other argument,
        /// the value goes through SqlNullIfEmpty, so how a missing id is treated is decided by the
        /// function.
        /// </summary>
        public List<FdStationsGet_Result> FdStationsGet ( Guid? pLibraryid )
        {
            NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty( pLibraryid ));

            string sqlCommand = $@"SELECT * FROM public.fd_stations_get(@p_libraryid)";

            return Set<FdStationsGet_Result>().FromSqlRaw(sqlCommand, p_libraryid).ToList();
        }

        public async Task<List<FdStationsGet_Result>> FdStationsGetAsync ( Guid? pLibraryid )
        {
            NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty( pLibraryid ));

            string sqlCommand = $@"SELECT * FROM public.fd_stations_get(@p_libraryid)";

            return await Set<FdStationsGet_Result>().FromSqlRaw(sqlCommand, p_libraryid).ToListAsync();
        }

        /// <summary>
        /// Inserts one record built from fifteen values: thirteen nullable ints followed by two
        /// byte arrays. C# parameters are matched to placeholders by name. The database, however,
        /// matches arguments by their position in sqlCommand, so that order must follow the
        /// function's declared signature.
        /// </summary>
        public int FdVisitorPhotoAdd ( int? pCameraid, int? pReaderid, int? pAge, int? pAttraction, int? pBeard, int? pEmotion, int? pEyes, int? pGlasses, int? pMask, int? pMouth, int? pSimilarity, int? pRace, int? pSex, byte[] pPhoto, byte[] pFullcadre )
        {
            NpgsqlParameter p_cameraid = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty( pCameraid ));
            NpgsqlParameter p_readerid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty( pReaderid ));
            NpgsqlParameter p_age = new NpgsqlParameter("@p_age", SqlNullIfEmpty( pAge ));
            NpgsqlParameter p_attraction = new NpgsqlParameter("@p_attraction", SqlNullIfEmpty( pAttraction ));
            NpgsqlParameter p_beard = new NpgsqlParameter("@p_beard", SqlNullIfEmpty( pBeard ));
            NpgsqlParameter p_emotion = new NpgsqlParameter("@p_emotion", SqlNullIfEmpty( pEmotion ));
            NpgsqlParameter p_eyes = new NpgsqlParameter("@p_eyes", SqlNullIfEmpty( pEyes ));
            NpgsqlParameter p_glasses = new NpgsqlParameter("@p_glasses", SqlNullIfEmpty( pGlasses ));
            NpgsqlParameter p_mask = new NpgsqlParameter("@p_mask", SqlNullIfEmpty( pMask ));
            NpgsqlParameter p_mouth = new NpgsqlParameter("@p_mouth", SqlNullIfEmpty( pMouth ));
            NpgsqlParameter p_similarity = new NpgsqlParameter("@p_similarity", SqlNullIfEmpty( pSimilarity ));
            NpgsqlParameter p_race = new NpgsqlParameter("@p_race", SqlNullIfEmpty( pRace ));
            NpgsqlParameter p_sex = new NpgsqlParameter("@p_sex", SqlNullIfEmpty( pSex ));
            // Both byte arrays are bound whole. No length check is applied in this method, so any
            // size limit rests with the caller or the database.
            NpgsqlParameter p_photo = new NpgsqlParameter("@p_photo", SqlNullIfEmpty( pPhoto ));
            NpgsqlParameter p_fullcadre = new NpgsqlParameter("@p_fullcadre", SqlNullIfEmpty( pFullcadre ));

            // The function sees these placeholders by position. Swapping @p_beard and @p_emotion
            // here would store each value in the other's place with no error, because both are
            // ints.
            string sqlCommand = $@"SELECT * FROM public.fd_visitor_photo_add(@p_cameraid, @p_readerid, @p_age, @p_attraction, @p_beard, @p_emotion, @p_eyes, @p_glasses, @p_mask, @p_mouth, @p_similarity, @p_race, @p_sex, @p_photo, @p_fullcadre)";

            return Database.ExecuteSqlRaw(sqlCommand, p_cameraid, p_readerid, p_age, p_attraction, p_beard, p_emotion, p_eyes, p_glasses, p_mask, p_mouth, p_similarity, p_race, p_sex, p_photo, p_fullcadre);
        }

        /// <summary>
        /// Async twin of FdVisitorPhotoAdd. If the function's signature changes, the fifteen
        /// parameters and the SQL text must be updated identically in both versions.
        /// </summary>
        public async Task<int> FdVisitorPhotoAddAsync ( int? pCameraid, int? pReaderid, int? pAge, int? pAttraction, int? pBeard, int? pEmotion, int? pEyes, int? pGlasses, int? pMask, int? pMouth, int? pSimilarity, int? pRace, int? pSex, byte[] pPhoto, byte[] pFullcadre )
        {
            NpgsqlParameter p_cameraid = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty( pCameraid ));
            NpgsqlParameter p_readerid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty( pReaderid ));
            NpgsqlParameter p_age = new NpgsqlParameter("@p_age", SqlNullIfEmpty( pAge ));
            NpgsqlParameter p_attraction = new NpgsqlParameter("@p_attraction", SqlNullIfEmpty( pAttraction ));
            NpgsqlParameter p_beard = new NpgsqlParameter("@p_beard", SqlNullIfEmpty( pBeard ));
            NpgsqlParameter p_emotion = new NpgsqlParameter("@p_emotion", SqlNullIfEmpty( pEmotion ));
            NpgsqlParameter p_eyes = new NpgsqlParameter("@p_eyes", SqlNullIfEmpty( pEyes ));
            NpgsqlParameter p_glasses = new NpgsqlParameter("@p_glasses", SqlNullIfEmpty( pGlasses ));
            NpgsqlParameter p_mask = new NpgsqlParameter("@p_mask", SqlNullIfEmpty( pMask ));
            NpgsqlParameter p_mouth = new NpgsqlParameter("@p_mouth", SqlNullIfEmpty( pMouth ));
            NpgsqlParameter p_similarity = new NpgsqlParameter("@p_similarity", SqlNullIfEmpty( pSimilarity ));
            NpgsqlParameter p_race = new NpgsqlParameter("@p_race", SqlNullIfEmpty( pRace ));
            NpgsqlParameter p_sex = new NpgsqlParameter("@p_sex", SqlNullIfEmpty( pSex ));
            NpgsqlParameter p_photo = new NpgsqlParameter("@p_photo", SqlNullIfEmpty( pPhoto ));
            NpgsqlParameter p_fullcadre = new NpgsqlParameter("@p_fullcadre", SqlNullIfEmpty( pFullcadre ));

            string sqlCommand = $@"SELECT * FROM public.fd_visitor_photo_add(@p_cameraid, @p_readerid, @p_age, @p_attraction, @p_beard, @p_emotion, @p_eyes, @p_glasses, @p_mask, @p_mouth, @p_similarity, @p_race, @p_sex, @p_photo, @p_fullcadre)";

            return await Database.ExecuteSqlRawAsync(sqlCommand, p_cameraid, p_readerid, p_age, p_attraction, p_beard, p_emotion, p_eyes, p_glasses, p_mask, p_mouth, p_similarity, p_race, p_sex, p_photo, p_fullcadre);
        }

        /// <summary>
        /// Binds three name parts as text and passes them to the function. ExecuteSqlRaw does not
        /// read result rows, so the int returned here is the ADO.NET affected-row figure rather
        /// than anything the function computes.
        /// </summary>
        public int FnFioGet ( string pFirstname, string pLastname, string pPatronimic )
        {
            NpgsqlParameter p_firstname = new NpgsqlParameter("@p_firstname", SqlNullIfEmpty( pFirstname ));
            NpgsqlParameter p_lastname = new NpgsqlParameter("@p_lastname", SqlNullIfEmpty( pLastname ));
            NpgsqlParameter p_patronimic = new NpgsqlParameter("@p_patronimic", SqlNullIfEmpty( pPatronimic ));

            string sqlCommand = $@"SELECT * FROM public.fn_fio_get(@p_firstname, @p_lastname, @p_patronimic)";

            return Database.ExecuteSqlRaw(sqlCommand, p_firstname, p_lastname, p_patronimic);
        }

        public async Task<int> FnFioGetAsync ( string pFirstname, string pLastname, string pPatronimic )
        {
            NpgsqlParameter p_firstname = new NpgsqlParameter("@p_firstname", SqlNullIfEmpty( pFirstname ));
            NpgsqlParameter p_lastname = new NpgsqlParameter("@p_lastname", SqlNullIfEmpty( pLastname ));
            NpgsqlParameter p_patronimic = new NpgsqlParameter("@p_patronimic", SqlNullIfEmpty( pPatronimic ));

            string sqlCommand = $@"SELECT * FROM public.fn_fio_get(@p_firstname, @p_lastname, @p_patronimic)";

            return await Database.ExecuteSqlRawAsync(sqlCommand, p_firstname, p_lastname, p_patronimic);
        }

        /// <summary>
        /// Writes one counter record for a gate: an id, a timestamp and in and out values. Each
        /// nullable goes through SqlNullIfEmpty, so a missing date or count still produces a
        /// four-argument call.
        /// </summary>
        public int GateGateCountersAdd ( Guid? pGateid, DateTime? pDate, int? pValuein, int? pValueout )
        {
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));
            // pDate is bound without any conversion in this method, so callers must supply the
            // time in the form the function expects.
            NpgsqlParameter p_date = new NpgsqlParameter("@p_date", SqlNullIfEmpty( pDate ));
            NpgsqlParameter p_valuein = new NpgsqlParameter("@p_valuein", SqlNullIfEmpty( pValuein ));
            NpgsqlParameter p_valueout = new NpgsqlParameter("@p_valueout", SqlNullIfEmpty( pValueout ));

            string sqlCommand = $@"SELECT * FROM public.gate_gate_counters_add(@p_gateid, @p_date, @p_valuein, @p_valueout)";

            return Database.ExecuteSqlRaw(sqlCommand, p_gateid, p_date, p_valuein, p_valueout);
        }

        public async Task<int> GateGateCountersAddAsync ( Guid? pGateid, DateTime? pDate, int? pValuein, int? pValueout )
        {
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));
            NpgsqlParameter p_date = new NpgsqlParameter("@p_date", SqlNullIfEmpty( pDate ));
            NpgsqlParameter p_valuein = new NpgsqlParameter("@p_valuein", SqlNullIfEmpty( pValuein ));
            NpgsqlParameter p_valueout = new NpgsqlParameter("@p_valueout", SqlNullIfEmpty( pValueout ));

            string sqlCommand = $@"SELECT * FROM public.gate_gate_counters_add(@p_gateid, @p_date, @p_valuein, @p_valueout)";

            return await Database.ExecuteSqlRawAsync(sqlCommand, p_gateid, p_date, p_valuein, p_valueout);
        }

        /// <summary>
        /// Records a book code against a gate at a given time, using the same three-parameter
        /// pattern. The book code is the only text argument.
        /// </summary>
        public int GateGateEasAdd ( Guid? pGateid, DateTime? pDate, string pBookcode )
        {
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));
            NpgsqlParameter p_date = new NpgsqlParameter("@p_date", SqlNullIfEmpty( pDate ));
            NpgsqlParameter p_bookcode = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty( pBookcode ));

            string sqlCommand = $@"SELECT * FROM public.gate_gate_eas_add(@p_gateid, @p_date, @p_bookcode)";

            return Database.ExecuteSqlRaw(sqlCommand, p_gateid, p_date, p_bookcode);
        }

        public async Task<int> GateGateEasAddAsync ( Guid? pGateid, DateTime? pDate, string pBookcode )
        {
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));
            NpgsqlParameter p_date = new NpgsqlParameter("@p_date", SqlNullIfEmpty( pDate ));
            NpgsqlParameter p_bookcode = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty( pBookcode ));

            string sqlCommand = $@"SELECT * FROM public.gate_gate_eas_add(@p_gateid, @p_date, @p_bookcode)";

            return await Database.ExecuteSqlRawAsync(sqlCommand, p_gateid, p_date, p_bookcode);
        }

        /// <summary>
        /// Logs an event id and a message against a gate. The message is bound as a parameter
        /// rather than spliced into the SQL, so quotes or semicolons in it cannot alter the
        /// statement.
        /// </summary>
        public int GateGateEventAdd ( Guid? pGateid, int? pEventid, string pMessage )
        {
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));
            NpgsqlParameter p_eventid = new NpgsqlParameter("@p_eventid", SqlNullIfEmpty( pEventid ));
            NpgsqlParameter p_message = new NpgsqlParameter("@p_message", SqlNullIfEmpty( pMessage ));

            string sqlCommand = $@"SELECT * FROM public.gate_gate_event_add(@p_gateid, @p_eventid, @p_message)";

            return Database.ExecuteSqlRaw(sqlCommand, p_gateid, p_eventid, p_message);
        }

        public async Task<int> GateGateEventAddAsync ( Guid? pGateid, int? pEventid, string pMessage )
        {
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));
            NpgsqlParameter p_eventid = new NpgsqlParameter("@p_eventid", SqlNullIfEmpty( pEventid ));
            NpgsqlParameter p_message = new NpgsqlParameter("@p_message", SqlNullIfEmpty( pMessage ));

            string sqlCommand = $@"SELECT * FROM public.gate_gate_event_add(@p_gateid, @p_eventid, @p_message)";

            return await Database.ExecuteSqlRawAsync(sqlCommand, p_gateid, p_eventid, p_message);
        }

        /// <summary>
        /// Single-argument call for a gate id. The sync and async forms send the same SQL.
        /// </summary>
        public int GateGateOnlineSet ( Guid? pGateid )
        {
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));

            string sqlCommand = $@"SELECT * FROM public.gate_gate_online_set(@p_gateid)";

            return Database.ExecuteSqlRaw(sqlCommand, p_gateid);
        }

        public async Task<int> GateGateOnlineSetAsync ( Guid? pGateid )
        {
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));

            string sqlCommand = $@"SELECT * FROM public.gate_gate_online_set(@p_gateid)";

            return await Database.ExecuteSqlRawAsync(sqlCommand, p_gateid);
        }

        /// <summary>
        /// Reads gate rows for a library id into GateGatesInfoGet_Result, which must be mapped in
        /// the model for Set&lt;T&gt;() to resolve.
        /// </summary>
        public List<GateGatesInfoGet_Result> GateGatesInfoGet ( Guid? pLibraryid )
        {
            NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty( pLibraryid ));

            string sqlCommand = $@"SELECT * FROM public.gate_gates_info_get(@p_libraryid)";

            return Set<GateGatesInfoGet_Result>().FromSqlRaw(sqlCommand, p_libraryid).ToList();
        }

        public async Task<List<GateGatesInfoGet_Result>> GateGatesInfoGetAsync ( Guid? pLibraryid )
        {
            NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty( pLibraryid ));

            string sqlCommand = $@"SELECT * FROM public.gate_gates_info_get(@p_libraryid)";

            return await Set<GateGatesInfoGet_Result>().FromSqlRaw(sqlCommand, p_libraryid).ToListAsync();
        }

        /// <summary>
        /// Sends an operation code together with a counter's id, name, address, port and gate. What
        /// each pOpid value does is decided inside the function, and all six values are bound on
        /// every call, including values the operation does not use.
        /// </summary>
        public int GateMonogateCounterModify ( int? pOpid, Guid? pId, string pName, string pIp, int? pPort, Guid? pGateid )
        {
            // The order in which these parameters are created does not affect binding. Only the
            // order of placeholders in sqlCommand fixes which function argument receives which
            // value.
            NpgsqlParameter p_opid = new NpgsqlParameter("@p_opid", SqlNullIfEmpty( pOpid ));
            NpgsqlParameter p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty( pId ));
            NpgsqlParameter p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty( pName ));
            NpgsqlParameter p_ip = new NpgsqlParameter("@p_ip", SqlNullIfEmpty( pIp ));
            NpgsqlParameter p_port = new NpgsqlParameter("@p_port", SqlNullIfEmpty( pPort ));
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));

            string sqlCommand = $@"SELECT * FROM public.gate_monogate_counter_modify(@p_opid, @p_id, @p_name, @p_ip, @p_port, @p_gateid)";

            return Database.ExecuteSqlRaw(sqlCommand, p_opid, p_id, p_name, p_ip, p_port, p_gateid);
        }

        public async Task<int> GateMonogateCounterModifyAsync ( int? pOpid, Guid? pId, string pName, string pIp, int? pPort, Guid? pGateid )
        {
            NpgsqlParameter p_opid = new NpgsqlParameter("@p_opid", SqlNullIfEmpty( pOpid ));
            NpgsqlParameter p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty( pId ));
            NpgsqlParameter p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty( pName ));
            NpgsqlParameter p_ip = new NpgsqlParameter("@p_ip", SqlNullIfEmpty( pIp ));
            NpgsqlParameter p_port = new NpgsqlParameter("@p_port", SqlNullIfEmpty( pPort ));
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));

            string sqlCommand = $@"SELECT * FROM public.gate_monogate_counter_modify(@p_opid, @p_id, @p_name, @p_ip, @p_port, @p_gateid)";

            return await Database.ExecuteSqlRawAsync(sqlCommand, p_opid, p_id, p_name, p_ip, p_port, p_gateid);
        }

        /// <summary>
        /// Calls the function with a single counter id as its only argument.
        /// </summary>
        public int GateMonogateCounterOnlineSet ( Guid? pId )
        {
            NpgsqlParameter p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty( pId ));

            string sqlCommand = $@"SELECT * FROM public.gate_monogate_counter_online_set(@p_id)";

            return Database.ExecuteSqlRaw(sqlCommand, p_id);
        }

        public async Task<int> GateMonogateCounterOnlineSetAsync ( Guid? pId )
        {
            NpgsqlParameter p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty( pId ));

            string sqlCommand = $@"SELECT * FROM public.gate_monogate_counter_online_set(@p_id)";

            return await Database.ExecuteSqlRawAsync(sqlCommand, p_id);
        }

        /// <summary>
        /// Lists counters for a gate id. Rows come back as GateMonogateCountersGet_Result, with the
        /// same name-based column mapping as the other readers.
        /// </summary>
        public List<GateMonogateCountersGet_Result> GateMonogateCountersGet ( Guid? pGateid )
        {
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));

            string sqlCommand = $@"SELECT * FROM public.gate_monogate_counters_get(@p_gateid)";

            return Set<GateMonogateCountersGet_Result>().FromSqlRaw(sqlCommand, p_gateid).ToList();
        }

        public async Task<List<GateMonogateCountersGet_Result>> GateMonogateCountersGetAsync ( Guid? pGateid )
        {
            NpgsqlParameter p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty( pGateid ));

            string sqlCommand = $@"SELECT * FROM public.gate_monogate_counters_get(@p_gateid)";

            return await Set<GateMonogateCountersGet_Result>().FromSqlRaw(sqlCommand, p_gateid).ToListAsync();
        }

        /// <summary>
        /// Synchronously calls the function with a type id, a library id and a version. Unlike
        /// FdServiceOnlineSet, it passes pTypeid as the first function argument.
        /// </summary>
        public int GateServiceOnlineSet ( int? pTypeid, Guid? pLibraryid, string pVersion )
        {
            NpgsqlParameter p_typeid = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty( pTypeid ));
            NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty( pLibraryid ));
            NpgsqlParameter p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty( pVersion ));

            string sqlCommand = $@"SELECT * FROM public.gate_service_online_set(@p_typeid, @p_libraryid, @p_version)";

            // As in the other non-query wrappers, the statement runs on the context's connection.
            // The return value is the ADO.NET count, not a row from the function.
            return Database.ExecuteSqlRaw(sqlCommand, p_typeid, p_libraryid, p_version);
        }
    }
}
