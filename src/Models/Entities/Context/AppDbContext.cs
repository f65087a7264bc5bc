/*
 * Exposes PostgreSQL functions in the public schema as typed C# methods on the EF Core context,
 * one method per function, and most functions also get an async twin with the same SQL text. Each
 * method wraps every argument in an NpgsqlParameter after passing it through SqlNullIfEmpty. It
 * then sends a fixed "SELECT * FROM function(...)" text with named placeholders, so argument
 * values never become part of the SQL string. Read methods run through Set<T>().FromSqlRaw and
 * materialize the rows into a List. Write methods use Database.ExecuteSqlRaw and return only the
 * count it reports, and the two that take ref newId also pass that parameter to SqlRefResult after
 * the call.
 */
using System.Linq;
using Npgsql;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace Service.Models.AppDbContext
{
    
    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Runs it_storage_occupied_cells_by_library_get for one pSn value and materializes every
        /// returned row as ItStorageOccupiedCellsByLibraryGet_Result. Set&lt;T&gt;() only works if
        /// EF Core's model includes that result type, so the function's column names must line up
        /// with the type's mapped properties or materialization fails.
        /// </summary>
        public List<ItStorageOccupiedCellsByLibraryGet_Result> ItStorageOccupiedCellsByLibraryGet(string pSn)
        {
            // The name given here must match the @p_sn placeholder in the query text, because
            // Npgsql binds named placeholders by name. Renaming one side alone leaves the
            // placeholder unbound.
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            // Only fixed text goes into the query, and the value travels separately as a
            // parameter. Any function argument added later belongs in a new NpgsqlParameter, not
            // spliced into this string.
            var sqlQuery = "SELECT * FROM public.it_storage_occupied_cells_by_library_get(@p_sn)";
            // ToList executes the query right away on the context's connection, so the caller gets
            // a fully loaded list rather than a deferred query.
            return Set<ItStorageOccupiedCellsByLibraryGet_Result>().FromSqlRaw(sqlQuery, pSnParam).ToList();
        }

        /// <summary>
        /// Returns the ToListAsync task directly without awaiting it, so database errors surface
        /// when the caller awaits the task. An EF Core context does not support overlapping
        /// operations, so the task must finish before the same context is used again.
        /// </summary>
        public Task<List<ItStorageOccupiedCellsByLibraryGet_Result>> ItStorageOccupiedCellsByLibraryGetAsync(string pSn)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var sqlQuery = "SELECT * FROM public.it_storage_occupied_cells_by_library_get(@p_sn)";
            // Keep this query text identical to the synchronous version; the two are separate
            // copies and can drift apart.
            return Set<ItStorageOccupiedCellsByLibraryGet_Result>().FromSqlRaw(sqlQuery, pSnParam).ToListAsync();
        }

        /// <summary>
        /// Same pattern as the by-library query but calls it_storage_occupied_cells_get and maps
        /// rows to ItStorageOccupiedCellsGet_Result, so that type must also be in the model.
        /// </summary>
        public List<ItStorageOccupiedCellsGet_Result> ItStorageOccupiedCellsGet(string pSn)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var sqlQuery = "SELECT * FROM public.it_storage_occupied_cells_get(@p_sn)";
            return Set<ItStorageOccupiedCellsGet_Result>().FromSqlRaw(sqlQuery, pSnParam).ToList();
        }

        /// <summary>
        /// Async twin of ItStorageOccupiedCellsGet with the same SQL; the returned task must
        /// complete before this context runs another command.
        /// </summary>
        public Task<List<ItStorageOccupiedCellsGet_Result>> ItStorageOccupiedCellsGetAsync(string pSn)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var sqlQuery = "SELECT * FROM public.it_storage_occupied_cells_get(@p_sn)";
            return Set<ItStorageOccupiedCellsGet_Result>().FromSqlRaw(sqlQuery, pSnParam).ToListAsync();
        }

        /// <summary>
        /// Calls it_storage_pickup_things with pSn, pRecid and pDateclose. Rows the function
        /// returns are not read, so the caller gets only the integer ExecuteSqlRaw reports, not the
        /// function's own result.
        /// </summary>
        public int ItStoragePickupThings(string pSn, int? pRecid, DateTime? pDateclose)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var pRecidParam = new NpgsqlParameter("@p_recid", SqlNullIfEmpty(pRecid));
            var pDatecloseParam = new NpgsqlParameter("@p_dateclose", SqlNullIfEmpty(pDateclose));
            // The order of placeholders inside the function call decides which PostgreSQL argument
            // receives each value. The order of parameters passed to ExecuteSqlRaw does not
            // matter, because binding is by name.
            var sqlQuery = "SELECT * FROM public.it_storage_pickup_things(@p_sn, @p_recid, @p_dateclose)";
            return Database.ExecuteSqlRaw(sqlQuery, pSnParam, pRecidParam, pDatecloseParam);
        }

        /// <summary>
        /// Async twin of ItStoragePickupThings; the task comes straight from ExecuteSqlRawAsync, so
        /// awaiting it is what observes a failure.
        /// </summary>
        public Task<int> ItStoragePickupThingsAsync(string pSn, int? pRecid, DateTime? pDateclose)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var pRecidParam = new NpgsqlParameter("@p_recid", SqlNullIfEmpty(pRecid));
            var pDatecloseParam = new NpgsqlParameter("@p_dateclose", SqlNullIfEmpty(pDateclose));
            var sqlQuery = "SELECT * FROM public.it_storage_pickup_things(@p_sn, @p_recid, @p_dateclose)";
            return Database.ExecuteSqlRawAsync(sqlQuery, pSnParam, pRecidParam, pDatecloseParam);
        }

        /// <summary>
        /// Calls it_storage_put_things and reports a value back through newId. newId goes in as an
        /// input-output parameter, and after the command runs SqlRefResult receives that parameter
        /// together with newId by reference. The method is synchronous only.
        /// </summary>
        public int ItStoragePutThings(string pSn, int? pCellno, string pReaderrfid, string pReaderfio, DateTime? pDateopen, ref int? newId)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var pCellnoParam = new NpgsqlParameter("@p_cellno", SqlNullIfEmpty(pCellno));
            var pReaderrfidParam = new NpgsqlParameter("@p_readerrfid", SqlNullIfEmpty(pReaderrfid));
            var pReaderfioParam = new NpgsqlParameter("@p_readerfio", SqlNullIfEmpty(pReaderfio));
            var pDateopenParam = new NpgsqlParameter("@p_dateopen", SqlNullIfEmpty(pDateopen));
            // Unlike the other arguments, newId skips SqlNullIfEmpty and turns a null into
            // DBNull.Value directly. For example, newId = null sends DBNull.Value, and newId = 42
            // sends a boxed 42. Size is set to int.MaxValue on this parameter only.
            var newIdParam = new NpgsqlParameter { ParameterName = "@new_id", Direction = System.Data.ParameterDirection.InputOutput, Value = newId ?? (object)DBNull.Value, Size = int.MaxValue };

            var sqlQuery = "SELECT * FROM public.it_storage_put_things(@p_sn, @p_cellno, @p_readerrfid, @p_readerfio, @p_dateopen, @new_id)";
            // The parameter objects, newIdParam included, are handed to the command by reference.
            // That is why newIdParam can be inspected after this line.
            var result = Database.ExecuteSqlRaw(sqlQuery, pSnParam, pCellnoParam, pReaderrfidParam, pReaderfioParam, pDateopenParam, newIdParam);
            // Runs after the command has executed, so anything SqlRefResult reads from newIdParam
            // reflects the executed command rather than the value sent in.
            SqlRefResult<int?>(newIdParam, ref newId);
            // Returns the ExecuteSqlRaw count; the id, if any, reaches the caller only through
            // newId.
            return result;
        }

        /// <summary>
        /// Reads it_vending_books_get for one pSn and maps each row to ItVendingBooksGet_Result.
        /// </summary>
        public List<ItVendingBooksGet_Result> ItVendingBooksGet(string pSn)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var sqlQuery = "SELECT * FROM public.it_vending_books_get(@p_sn)";
            return Set<ItVendingBooksGet_Result>().FromSqlRaw(sqlQuery, pSnParam).ToList();
        }

        /// <summary>
        /// Async twin of ItVendingBooksGet; same query text and same rule against overlapping work
        /// on this context.
        /// </summary>
        public Task<List<ItVendingBooksGet_Result>> ItVendingBooksGetAsync(string pSn)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var sqlQuery = "SELECT * FROM public.it_vending_books_get(@p_sn)";
            return Set<ItVendingBooksGet_Result>().FromSqlRaw(sqlQuery, pSnParam).ToListAsync();
        }

        /// <summary>
        /// Calls it_vending_cancel with pSn, pRecid and pMasterid. Null arguments are still bound
        /// as parameters after SqlNullIfEmpty, so the placeholder list stays fixed at three.
        /// </summary>
        public int ItVendingCancel(string pSn, int? pRecid, int? pMasterid)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var pRecidParam = new NpgsqlParameter("@p_recid", SqlNullIfEmpty(pRecid));
            var pMasteridParam = new NpgsqlParameter("@p_masterid", SqlNullIfEmpty(pMasterid));
            var sqlQuery = "SELECT * FROM public.it_vending_cancel(@p_sn, @p_recid, @p_masterid)";
            return Database.ExecuteSqlRaw(sqlQuery, pSnParam, pRecidParam, pMasteridParam);
        }

        /// <summary>
        /// Async twin of ItVendingCancel; the SQL and parameter names must stay identical to the
        /// synchronous version.
        /// </summary>
        public Task<int> ItVendingCancelAsync(string pSn, int? pRecid, int? pMasterid)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var pRecidParam = new NpgsqlParameter("@p_recid", SqlNullIfEmpty(pRecid));
            var pMasteridParam = new NpgsqlParameter("@p_masterid", SqlNullIfEmpty(pMasterid));
            var sqlQuery = "SELECT * FROM public.it_vending_cancel(@p_sn, @p_recid, @p_masterid)";
            return Database.ExecuteSqlRawAsync(sqlQuery, pSnParam, pRecidParam, pMasteridParam);
        }

        /// <summary>
        /// Calls it_vending_put_book with the same newId handling as ItStoragePutThings:
        /// input-output parameter, null sent as DBNull.Value, and SqlRefResult applied only after
        /// execution.
        /// </summary>
        public int ItVendingPutBook(string pSn, int? pCellno, string pBookcode, string pBookname, int? pMasterid, ref int? newId)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var pCellnoParam = new NpgsqlParameter("@p_cellno", SqlNullIfEmpty(pCellno));
            var pBookcodeParam = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode));
            var pBooknameParam = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname));
            var pMasteridParam = new NpgsqlParameter("@p_masterid", SqlNullIfEmpty(pMasterid));
            // Built the same way as the newId parameter in ItStoragePutThings; @new_id must remain
            // the last placeholder in the query below to reach the function's sixth argument.
            var newIdParam = new NpgsqlParameter { ParameterName = "@new_id", Direction = System.Data.ParameterDirection.InputOutput, Value = newId ?? (object)DBNull.Value, Size = int.MaxValue };

            var sqlQuery = "SELECT * FROM public.it_vending_put_book(@p_sn, @p_cellno, @p_bookcode, @p_bookname, @p_masterid, @new_id)";
            var result = Database.ExecuteSqlRaw(sqlQuery, pSnParam, pCellnoParam, pBookcodeParam, pBooknameParam, pMasteridParam, newIdParam);
            // SqlRefResult must come after ExecuteSqlRaw; calling it earlier would see only the
            // value that was sent in.
            SqlRefResult<int?>(newIdParam, ref newId);
            return result;
        }

        /// <summary>
        /// Calls it_vending_take_book with pSn, pRecid and pUsercode, returning only the
        /// ExecuteSqlRaw count.
        /// </summary>
        public int ItVendingTakeBook(string pSn, int? pRecid, string pUsercode)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var pRecidParam = new NpgsqlParameter("@p_recid", SqlNullIfEmpty(pRecid));
            var pUsercodeParam = new NpgsqlParameter("@p_usercode", SqlNullIfEmpty(pUsercode));
            var sqlQuery = "SELECT * FROM public.it_vending_take_book(@p_sn, @p_recid, @p_usercode)";
            return Database.ExecuteSqlRaw(sqlQuery, pSnParam, pRecidParam, pUsercodeParam);
        }

        /// <summary>
        /// Async twin of ItVendingTakeBook with the same SQL.
        /// </summary>
        public Task<int> ItVendingTakeBookAsync(string pSn, int? pRecid, string pUsercode)
        {
            var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
            var pRecidParam = new NpgsqlParameter("@p_recid", SqlNullIfEmpty(pRecid));
            var pUsercodeParam = new NpgsqlParameter("@p_usercode", SqlNullIfEmpty(pUsercode));
            var sqlQuery = "SELECT * FROM public.it_vending_take_book(@p_sn, @p_recid, @p_usercode)";
            return Database.ExecuteSqlRawAsync(sqlQuery, pSnParam, pRecidParam, pUsercodeParam);
        }

        /// <summary>
        /// Sends fifteen values to it_visitor_photo_add: thirteen nullable integers and two byte
        /// arrays, which Npgsql sends as bytea. The placeholder list must keep the function's
        /// positional order, because a value put in the wrong position would still bind without
        /// error if the types happen to match.
        /// </summary>
        public int ItVisitorPhotoAdd(int? pCameraid, int? pReaderid, int? pAge, int? pAttraction, int? pBeard, int? pEmotion, int? pEyes, int? pGlasses, int? pMask, int? pMouth, int? pSimilarity, int? pRace, int? pSex, byte[] pPhoto, byte[] pFullcadre)
        {
            var pCameraidParam = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty(pCameraid));
            var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));
            var pAgeParam = new NpgsqlParameter("@p_age", SqlNullIfEmpty(pAge));
            var pAttractionParam = new NpgsqlParameter("@p_attraction", SqlNullIfEmpty(pAttraction));
            var pBeardParam = new NpgsqlParameter("@p_beard", SqlNullIfEmpty(pBeard));
            var pEmotionParam = new NpgsqlParameter("@p_emotion", SqlNullIfEmpty(pEmotion));
            var pEyesParam = new NpgsqlParameter("@p_eyes", SqlNullIfEmpty(pEyes));
            var pGlassesParam = new NpgsqlParameter("@p_glasses", SqlNullIfEmpty(pGlasses));
            var pMaskParam = new NpgsqlParameter("@p_mask", SqlNullIfEmpty(pMask));
            var pMouthParam = new NpgsqlParameter("@p_mouth", SqlNullIfEmpty(pMouth));
            var pSimilarityParam = new NpgsqlParameter("@p_similarity", SqlNullIfEmpty(pSimilarity));
            var pRaceParam = new NpgsqlParameter("@p_race", SqlNullIfEmpty(pRace));
            var pSexParam = new NpgsqlParameter("@p_sex", SqlNullIfEmpty(pSex));
            // The byte arrays pass through SqlNullIfEmpty like every other argument, so how an
            // empty array is sent depends on that helper.
            var pPhotoParam = new NpgsqlParameter("@p_photo", SqlNullIfEmpty(pPhoto));
            var pFullcadreParam = new NpgsqlParameter("@p_fullcadre", SqlNullIfEmpty(pFullcadre));
            var sqlQuery = "SELECT * FROM public.it_visitor_photo_add(@p_cameraid, @p_readerid, @p_age, @p_attraction, @p_beard, @p_emotion, @p_eyes, @p_glasses, @p_mask, @p_mouth, @p_similarity, @p_race, @p_sex, @p_photo, @p_fullcadre)";
            // ExecuteSqlRaw receives all fifteen parameters; adding an argument means adding it to
            // the query text as well, or the extra parameter is never referenced.
            return Database.ExecuteSqlRaw(sqlQuery, pCameraidParam, pReaderidParam, pAgeParam, pAttractionParam, pBeardParam, pEmotionParam, pEyesParam, pGlassesParam, pMaskParam, pMouthParam, pSimilarityParam, pRaceParam, pSexParam, pPhotoParam, pFullcadreParam);
        }

        /// <summary>
        /// Async twin of ItVisitorPhotoAdd; the fifteen placeholders and their order must match the
        /// synchronous version exactly.
        /// </summary>
        public Task<int> ItVisitorPhotoAddAsync(int? pCameraid, int? pReaderid, int? pAge, int? pAttraction, int? pBeard, int? pEmotion, int? pEyes, int? pGlasses, int? pMask, int? pMouth, int? pSimilarity, int? pRace, int? pSex, byte[] pPhoto, byte[] pFullcadre)
        {
            var pCameraidParam = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty(pCameraid));
            var pReaderidParam = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));
            var pAgeParam = new NpgsqlParameter("@p_age", SqlNullIfEmpty(pAge));
            var pAttractionParam = new NpgsqlParameter("@p_attraction", SqlNullIfEmpty(pAttraction));
            var pBeardParam = new NpgsqlParameter("@p_beard", SqlNullIfEmpty(pBeard));
            var pEmotionParam = new NpgsqlParameter("@p_emotion", SqlNullIfEmpty(pEmotion));
            var pEyesParam = new NpgsqlParameter("@p_eyes", SqlNullIfEmpty(pEyes));
            var pGlassesParam = new NpgsqlParameter("@p_glasses", SqlNullIfEmpty(pGlasses));
            var pMaskParam = new NpgsqlParameter("@p_mask", SqlNullIfEmpty(pMask));
            var pMouthParam = new NpgsqlParameter("@p_mouth", SqlNullIfEmpty(pMouth));
            var pSimilarityParam = new NpgsqlParameter("@p_similarity", SqlNullIfEmpty(pSimilarity));
            var pRaceParam = new NpgsqlParameter("@p_race", SqlNullIfEmpty(pRace));
            var pSexParam = new NpgsqlParameter("@p_sex", SqlNullIfEmpty(pSex));
            var pPhotoParam = new NpgsqlParameter("@p_photo", SqlNullIfEmpty(pPhoto));
            var pFullcadreParam = new NpgsqlParameter("@p_fullcadre", SqlNullIfEmpty(pFullcadre));
            var sqlQuery = "SELECT * FROM public.it_visitor_photo_add(@p_cameraid, @p_readerid, @p_age, @p_attraction, @p_beard, @p_emotion, @p_eyes, @p_glasses, @p_mask, @p_mouth, @p_similarity, @p_race, @p_sex, @p_photo, @p_fullcadre)";
            return Database.ExecuteSqlRawAsync(sqlQuery, pCameraidParam, pReaderidParam, pAgeParam, pAttractionParam, pBeardParam, pEmotionParam, pEyesParam, pGlassesParam, pMaskParam, pMouthParam, pSimilarityParam, pRaceParam, pSexParam, pPhotoParam, pFullcadreParam);
        }

        /// <summary>
        /// Reads las_acs_acs_get for one nullable Guid owner id and maps rows to
        /// LasAcsAcsGet_Result.
        /// </summary>
        public List<LasAcsAcsGet_Result> LasAcsAcsGet(Guid? pOwnerid)
        {
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sqlQuery = "SELECT * FROM public.las_acs_acs_get(@p_ownerid)";
            return Set<LasAcsAcsGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToList();
        }

        public Task<List<LasAcsAcsGet_Result>> LasAcsAcsGetAsync(Guid? pOwnerid)
        {
            var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sqlQuery = "SELECT * FROM public.las_acs_acs_get(@p_ownerid)";
            return Set<LasAcsAcsGet_Result>().FromSqlRaw(sqlQuery, pOwneridParam).ToListAsync();
        }

        /// <summary>
        /// Reads las_acs_advanced_events_get for a library id and a start and end date. Any bounds
        /// logic, such as whether the end date is inclusive, lives in the SQL function, not here.
        /// </summary>
        public List<LasAcsAdvancedEventsGet_Result> LasAcsAdvancedEventsGet(Guid? pLibraryid, DateTime? pStartdate, DateTime? pEnddate)
        {
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var pStartdateParam = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate));
            var pEnddateParam = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate));
            var sqlQuery = "SELECT * FROM public.las_acs_advanced_events_get(@p_libraryid, @p_startdate, @p_enddate)";
            return Set<LasAcsAdvancedEventsGet_Result>().FromSqlRaw(sqlQuery, pLibraryidParam, pStartdateParam, pEnddateParam).ToList();
        }

        /// <summary>
        /// Async twin of LasAcsAdvancedEventsGet with the same three parameters.
        /// </summary>
        public Task<List<LasAcsAdvancedEventsGet_Result>> LasAcsAdvancedEventsGetAsync(Guid? pLibraryid, DateTime? pStartdate, DateTime? pEnddate)
        {
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var pStartdateParam = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate));
            var pEnddateParam = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate));
            var sqlQuery = "SELECT * FROM public.las_acs_advanced_events_get(@p_libraryid, @p_startdate, @p_enddate)";
            return Set<LasAcsAdvancedEventsGet_Result>().FromSqlRaw(sqlQuery, pLibraryidParam, pStartdateParam, pEnddateParam).ToListAsync();
        }

        /// <summary>
        /// Calls las_acs_entrance_modify with pOpid, pId, pName and pLibraryid and returns the
        /// ExecuteSqlRaw count. How pOpid selects an operation is decided inside the function.
        /// </summary>
        public int LasAcsEntranceModify(int? pOpid, int? pId, string pName, Guid? pLibraryid)
        {
            var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
            var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
            var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var sqlQuery = "SELECT * FROM public.las_acs_entrance_modify(@p_opid, @p_id, @p_name, @p_libraryid)";
            return Database.ExecuteSqlRaw(sqlQuery, pOpidParam, pIdParam, pNameParam, pLibraryidParam);
        }

        public Task<int> LasAcsEntranceModifyAsync(int? pOpid, int? pId, string pName, Guid? pLibraryid)
        {
            var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
            var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
            var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var sqlQuery = "SELECT * FROM public.las_acs_entrance_modify(@p_opid, @p_id, @p_name, @p_libraryid)";
            return Database.ExecuteSqlRawAsync(sqlQuery, pOpidParam, pIdParam, pNameParam, pLibraryidParam);
        }

        /// <summary>
        /// Reads las_acs_events_get with level, level id, date range and library id, in that
        /// positional order, mapping rows to LasAcsEventsGet_Result.
        /// </summary>
        public List<LasAcsEventsGet_Result> LasAcsEventsGet(int? pLevel, int? pLevelid, DateTime? pStartdate, DateTime? pEnddate, Guid? pLibraryid)
        {
            var pLevelParam = new NpgsqlParameter("@p_level", SqlNullIfEmpty(pLevel));
            var pLevelidParam = new NpgsqlParameter("@p_levelid", SqlNullIfEmpty(pLevelid));
            var pStartdateParam = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate));
            var pEnddateParam = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate));
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var sqlQuery = "SELECT * FROM public.las_acs_events_get(@p_level, @p_levelid, @p_startdate, @p_enddate, @p_libraryid)";
            return Set<LasAcsEventsGet_Result>().FromSqlRaw(sqlQuery, pLevelParam, pLevelidParam, pStartdateParam, pEnddateParam, pLibraryidParam).ToList();
        }

        /// <summary>
        /// Async twin of LasAcsEventsGet; the same five placeholders in the same order.
        /// </summary>
        public Task<List<LasAcsEventsGet_Result>> LasAcsEventsGetAsync(int? pLevel, int? pLevelid, DateTime? pStartdate, DateTime? pEnddate, Guid? pLibraryid)
        {
            var pLevelParam = new NpgsqlParameter("@p_level", SqlNullIfEmpty(pLevel));
            var pLevelidParam = new NpgsqlParameter("@p_levelid", SqlNullIfEmpty(pLevelid));
            var pStartdateParam = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate));
            var pEnddateParam = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate));
            var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
            var sqlQuery = "SELECT * FROM public.las_acs_events_get(@p_level, @p_levelid, @p_startdate, @p_enddate, @p_libraryid)";
            return Set<LasAcsEventsGet_Result>().FromSqlRaw(sqlQuery, pLevelParam, pLevelidParam, pStartdateParam, pEnddateParam, pLibraryidParam).ToListAsync();
        }

        /// <summary>
        /// Calls las_acs_reader_antenna_modify with id, name, port number, zone id and reader Guid,
        /// returning only the ExecuteSqlRaw count. The multi-word parameter names use underscores
        /// (p_reader_port_number), unlike the run-together names in the other methods, and they
        /// must match the placeholders as written.
        /// </summary>
        public int LasAcsReaderAntennaModify(int? pId, string pName, int? pReaderPortNumber, int? pZoneId, Guid? pReaderId)
        {
            var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
            var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
            var pReaderPortNumberParam = new NpgsqlParameter("@p_reader_port_number", SqlNullIfEmpty(pReaderPortNumber));
            var pZoneIdParam = new NpgsqlParameter("@p_zone_id", SqlNullIfEmpty(pZoneId));
            var pReaderIdParam = new NpgsqlParameter("@p_reader_id", SqlNullIfEmpty(pReaderId));
            var sqlQuery = "SELECT * FROM public.las_acs_reader_antenna_modify(@p_id, @p_name, @p_reader_port_number, @p_zone_id, @p_reader_id)";
            return Database.ExecuteSqlRaw(sqlQuery, pIdParam, pNameParam, pReaderPortNumberParam, pZoneIdParam, pReaderIdParam);
        }
    }

}
