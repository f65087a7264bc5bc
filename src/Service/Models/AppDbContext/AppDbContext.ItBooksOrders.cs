/*
 * Exposes PostgreSQL functions in the public schema as typed methods on the EF Core context, each
 * offered as a blocking method and a Task-returning twin with identical SQL text and parameters.
 * Every method builds one NpgsqlParameter per argument, passing each value through SqlNullIfEmpty
 * with null as the second argument, and places the named placeholders into a "SELECT * FROM
 * function(...)" string. Read methods hand that string to FromSqlRaw on the Set of a _Result type
 * and materialize a List, while write methods send it through Database.ExecuteSqlRaw and return
 * the int that call reports. The methods share no state beyond the context and its connection, and
 * none requires another to be called first.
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
        /// Set&lt;ItBookCasesGet_Result&gt;() only works if that type is registered in the model;
        /// otherwise EF Core throws InvalidOperationException. Columns from SELECT * are matched to
        /// properties by name, so renaming a column in the database function breaks materialization
        /// here even though the C# still compiles.
        /// </summary>
        public List<ItBookCasesGet_Result> ItBookCasesGet(string pSn)
        {
            // The name "@p_sn" must match the placeholder in the SQL string, and Npgsql accepts
            // the @ prefix on the parameter name. Because the constructor receives an object,
            // Npgsql infers the database type from the runtime type of whatever value
            // SqlNullIfEmpty returns.
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_book_cases_get(@p_sn)";
            // ToList executes the query inside this method, so callers get a filled list rather
            // than a deferred query that would run later against the context.
            return Set<ItBookCasesGet_Result>().FromSqlRaw(sql, param1).ToList();
        }

        /// <summary>
        /// Async twin of ItBookCasesGet; no CancellationToken is passed, so the query cannot be
        /// cancelled from here. A DbContext does not support concurrent operations, so this call
        /// must be awaited before another query is started on the same context instance.
        /// </summary>
        public async Task<List<ItBookCasesGet_Result>> ItBookCasesGetAsync(string pSn)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_book_cases_get(@p_sn)";
            return await Set<ItBookCasesGet_Result>().FromSqlRaw(sql, param1).ToListAsync();
        }

        /// <summary>
        /// Three-argument search where pRank is an int?; when it has a value it is boxed as Int32,
        /// so Npgsql sends an integer (for example pRank = 3 goes out as integer 3), and when it is
        /// null the boxed value passed in is null.
        /// </summary>
        public List<ItBookFullTextSearch_Result> ItBookFullTextSearch(string pSearchstring, string pSn, int? pRank)
        {
            var param1 = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var param2 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param3 = new NpgsqlParameter("@p_rank", SqlNullIfEmpty(pRank, null));
            // Arguments inside the function call are positional, so the order of the placeholders
            // in this string, not the C# parameter order or names, must match the signature of
            // it_book_full_text_search in the database.
            var sql = "SELECT * FROM public.it_book_full_text_search(@p_searchstring, @p_sn, @p_rank)";
            return Set<ItBookFullTextSearch_Result>().FromSqlRaw(sql, param1, param2, param3).ToList();
        }

        /// <summary>
        /// Same SQL and parameters as ItBookFullTextSearch; a change to one string must be made in
        /// both so the two forms keep returning the same rows.
        /// </summary>
        public async Task<List<ItBookFullTextSearch_Result>> ItBookFullTextSearchAsync(string pSearchstring, string pSn, int? pRank)
        {
            var param1 = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var param2 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param3 = new NpgsqlParameter("@p_rank", SqlNullIfEmpty(pRank, null));
            var sql = "SELECT * FROM public.it_book_full_text_search(@p_searchstring, @p_sn, @p_rank)";
            return await Set<ItBookFullTextSearch_Result>().FromSqlRaw(sql, param1, param2, param3).ToListAsync();
        }

        /// <summary>
        /// Two string arguments, search text then p_sn, mapped into ItBookKeepingSearch_Result
        /// rows.
        /// </summary>
        public List<ItBookKeepingSearch_Result> ItBookKeepingSearch(string pSearchstring, string pSn)
        {
            var param1 = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var param2 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_book_keeping_search(@p_searchstring, @p_sn)";
            return Set<ItBookKeepingSearch_Result>().FromSqlRaw(sql, param1, param2).ToList();
        }

        /// <summary>
        /// Async twin of ItBookKeepingSearch with the same text, order and result type.
        /// </summary>
        public async Task<List<ItBookKeepingSearch_Result>> ItBookKeepingSearchAsync(string pSearchstring, string pSn)
        {
            var param1 = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            var param2 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_book_keeping_search(@p_searchstring, @p_sn)";
            return await Set<ItBookKeepingSearch_Result>().FromSqlRaw(sql, param1, param2).ToListAsync();
        }

        /// <summary>
        /// Calls it_book_rate2_get, a different function from it_book_rate_get below, with the same
        /// two arguments; the two methods map to different result types and are not interchangeable
        /// even though their inputs match.
        /// </summary>
        public List<ItBookRate2Get_Result> ItBookRate2Get(string pBookcode, string pSn)
        {
            var param1 = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            var param2 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            // Here the book code comes before p_sn, the reverse of ItBooksCacheAddUpdate, so
            // copying a placeholder list between methods can silently swap two text values.
            var sql = "SELECT * FROM public.it_book_rate2_get(@p_bookcode, @p_sn)";
            return Set<ItBookRate2Get_Result>().FromSqlRaw(sql, param1, param2).ToList();
        }

        /// <summary>
        /// Async twin of ItBookRate2Get; both forms must keep the same function name and argument
        /// order.
        /// </summary>
        public async Task<List<ItBookRate2Get_Result>> ItBookRate2GetAsync(string pBookcode, string pSn)
        {
            var param1 = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            var param2 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_book_rate2_get(@p_bookcode, @p_sn)";
            return await Set<ItBookRate2Get_Result>().FromSqlRaw(sql, param1, param2).ToListAsync();
        }

        /// <summary>
        /// Reads it_book_rate_get with book code and p_sn into ItBookRateGet_Result rows.
        /// </summary>
        public List<ItBookRateGet_Result> ItBookRateGet(string pBookcode, string pSn)
        {
            var param1 = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            var param2 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_book_rate_get(@p_bookcode, @p_sn)";
            return Set<ItBookRateGet_Result>().FromSqlRaw(sql, param1, param2).ToList();
        }

        /// <summary>
        /// Async twin of ItBookRateGet.
        /// </summary>
        public async Task<List<ItBookRateGet_Result>> ItBookRateGetAsync(string pBookcode, string pSn)
        {
            var param1 = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            var param2 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_book_rate_get(@p_bookcode, @p_sn)";
            return await Set<ItBookRateGet_Result>().FromSqlRaw(sql, param1, param2).ToListAsync();
        }

        /// <summary>
        /// Write method: the function is invoked through ExecuteSqlRaw, so any row or value the
        /// SELECT produces is not read back; a caller that needs the function's result would have
        /// to go through FromSqlRaw with a mapped type instead.
        /// </summary>
        public int ItBookShelvesEventAdd(string pBookcode, string pBookname, int? pIsonshelf, string pSn, int? pTakescount)
        {
            var param1 = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            var param2 = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname, null));
            // pIsonshelf is an int?, not a bool, so a value goes out as integer and the database
            // function's parameter must accept an integer in that position.
            var param3 = new NpgsqlParameter("@p_isonshelf", SqlNullIfEmpty(pIsonshelf, null));
            var param4 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param5 = new NpgsqlParameter("@p_takescount", SqlNullIfEmpty(pTakescount, null));
            var sql = "SELECT * FROM public.it_book_shelves_event_add(@p_bookcode, @p_bookname, @p_isonshelf, @p_sn, @p_takescount)";
            // The returned int is the count ExecuteSqlRaw reports for the statement, not the
            // return value of it_book_shelves_event_add.
            return Database.ExecuteSqlRaw(sql, param1, param2, param3, param4, param5);
        }

        /// <summary>
        /// Async twin of ItBookShelvesEventAdd; it returns the reported count the same way and
        /// takes no cancellation token.
        /// </summary>
        public async Task<int> ItBookShelvesEventAddAsync(string pBookcode, string pBookname, int? pIsonshelf, string pSn, int? pTakescount)
        {
            var param1 = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            var param2 = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname, null));
            var param3 = new NpgsqlParameter("@p_isonshelf", SqlNullIfEmpty(pIsonshelf, null));
            var param4 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param5 = new NpgsqlParameter("@p_takescount", SqlNullIfEmpty(pTakescount, null));
            var sql = "SELECT * FROM public.it_book_shelves_event_add(@p_bookcode, @p_bookname, @p_isonshelf, @p_sn, @p_takescount)";
            return await Database.ExecuteSqlRawAsync(sql, param1, param2, param3, param4, param5);
        }

        /// <summary>
        /// Seven arguments sent in the order param1 to param7, with p_sn last, unlike most methods
        /// here where it is first or second; the placeholder order in the SQL must stay aligned
        /// with the database function's signature.
        /// </summary>
        public int ItBookUserRatingAdd(string pBookcode, string pBookname, string pUsercode, string pUsername, int? pRate, int? pVolumecomplete, string pSn)
        {
            var param1 = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            var param2 = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname, null));
            var param3 = new NpgsqlParameter("@p_usercode", SqlNullIfEmpty(pUsercode, null));
            var param4 = new NpgsqlParameter("@p_username", SqlNullIfEmpty(pUsername, null));
            // pRate and pVolumecomplete are int? values, so each goes out as integer when set.
            var param5 = new NpgsqlParameter("@p_rate", SqlNullIfEmpty(pRate, null));
            var param6 = new NpgsqlParameter("@p_volumecomplete", SqlNullIfEmpty(pVolumecomplete, null));
            var param7 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_book_user_rating_add(@p_bookcode, @p_bookname, @p_usercode, @p_username, @p_rate, @p_volumecomplete, @p_sn)";
            // Returns the count ExecuteSqlRaw reports for the statement, not any result of
            // it_book_user_rating_add.
            return Database.ExecuteSqlRaw(sql, param1, param2, param3, param4, param5, param6, param7);
        }

        /// <summary>
        /// Async twin of ItBookUserRatingAdd with the same seven placeholders in the same order.
        /// </summary>
        public async Task<int> ItBookUserRatingAddAsync(string pBookcode, string pBookname, string pUsercode, string pUsername, int? pRate, int? pVolumecomplete, string pSn)
        {
            var param1 = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            var param2 = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname, null));
            var param3 = new NpgsqlParameter("@p_usercode", SqlNullIfEmpty(pUsercode, null));
            var param4 = new NpgsqlParameter("@p_username", SqlNullIfEmpty(pUsername, null));
            var param5 = new NpgsqlParameter("@p_rate", SqlNullIfEmpty(pRate, null));
            var param6 = new NpgsqlParameter("@p_volumecomplete", SqlNullIfEmpty(pVolumecomplete, null));
            var param7 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_book_user_rating_add(@p_bookcode, @p_bookname, @p_usercode, @p_username, @p_rate, @p_volumecomplete, @p_sn)";
            return await Database.ExecuteSqlRawAsync(sql, param1, param2, param3, param4, param5, param6, param7);
        }

        /// <summary>
        /// Both arguments are strings, p_sn first and book code second; because both are text,
        /// swapping them in the SQL string would not fail at compile time or by type, it would only
        /// pass the values to the wrong function arguments.
        /// </summary>
        public int ItBooksCacheAddUpdate(string pSn, string pBookcode)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param2 = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            var sql = "SELECT * FROM public.it_books_cache_add_update(@p_sn, @p_bookcode)";
            return Database.ExecuteSqlRaw(sql, param1, param2);
        }

        /// <summary>
        /// Async twin of ItBooksCacheAddUpdate.
        /// </summary>
        public async Task<int> ItBooksCacheAddUpdateAsync(string pSn, string pBookcode)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param2 = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            var sql = "SELECT * FROM public.it_books_cache_add_update(@p_sn, @p_bookcode)";
            return await Database.ExecuteSqlRawAsync(sql, param1, param2);
        }

        /// <summary>
        /// Single-argument read mapping it_coordinates_get rows into ItCoordinatesGet_Result.
        /// </summary>
        public List<ItCoordinatesGet_Result> ItCoordinatesGet(string pSn)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_coordinates_get(@p_sn)";
            return Set<ItCoordinatesGet_Result>().FromSqlRaw(sql, param1).ToList();
        }

        /// <summary>
        /// Async twin of ItCoordinatesGet.
        /// </summary>
        public async Task<List<ItCoordinatesGet_Result>> ItCoordinatesGetAsync(string pSn)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_coordinates_get(@p_sn)";
            return await Set<ItCoordinatesGet_Result>().FromSqlRaw(sql, param1).ToListAsync();
        }

        /// <summary>
        /// Reads it_gpt_get_active_templates_for_station for one p_sn into
        /// ItGptGetActiveTemplatesForStation_Result rows, matched to properties by column name.
        /// </summary>
        public List<ItGptGetActiveTemplatesForStation_Result> ItGptGetActiveTemplatesForStation(string pSn)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_gpt_get_active_templates_for_station(@p_sn)";
            return Set<ItGptGetActiveTemplatesForStation_Result>().FromSqlRaw(sql, param1).ToList();
        }

        /// <summary>
        /// Async twin of ItGptGetActiveTemplatesForStation.
        /// </summary>
        public async Task<List<ItGptGetActiveTemplatesForStation_Result>> ItGptGetActiveTemplatesForStationAsync(string pSn)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_gpt_get_active_templates_for_station(@p_sn)";
            return await Set<ItGptGetActiveTemplatesForStation_Result>().FromSqlRaw(sql, param1).ToListAsync();
        }

        /// <summary>
        /// Mixed argument types: pSessionduration is a decimal?, which Npgsql sends as numeric when
        /// set, and pReaderid is an int? sent as integer, so the function's parameters in those
        /// positions must accept those types.
        /// </summary>
        public int ItGptInsertVoiceInteraction(string pSn, string pRequesttext, string pResponsetext, decimal? pSessionduration, string pRfidcode, int? pReaderid)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param2 = new NpgsqlParameter("@p_requesttext", SqlNullIfEmpty(pRequesttext, null));
            var param3 = new NpgsqlParameter("@p_responsetext", SqlNullIfEmpty(pResponsetext, null));
            var param4 = new NpgsqlParameter("@p_sessionduration", SqlNullIfEmpty(pSessionduration, null));
            var param5 = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode, null));
            var param6 = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
            var sql = "SELECT * FROM public.it_gpt_insert_voice_interaction(@p_sn, @p_requesttext, @p_responsetext, @p_sessionduration, @p_rfidcode, @p_readerid)";
            // Returns the count ExecuteSqlRaw reports; nothing written by
            // it_gpt_insert_voice_interaction is returned to the caller.
            return Database.ExecuteSqlRaw(sql, param1, param2, param3, param4, param5, param6);
        }

        /// <summary>
        /// Async twin of ItGptInsertVoiceInteraction with the same six placeholders in the same
        /// order.
        /// </summary>
        public async Task<int> ItGptInsertVoiceInteractionAsync(string pSn, string pRequesttext, string pResponsetext, decimal? pSessionduration, string pRfidcode, int? pReaderid)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param2 = new NpgsqlParameter("@p_requesttext", SqlNullIfEmpty(pRequesttext, null));
            var param3 = new NpgsqlParameter("@p_responsetext", SqlNullIfEmpty(pResponsetext, null));
            var param4 = new NpgsqlParameter("@p_sessionduration", SqlNullIfEmpty(pSessionduration, null));
            var param5 = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode, null));
            var param6 = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
            var sql = "SELECT * FROM public.it_gpt_insert_voice_interaction(@p_sn, @p_requesttext, @p_responsetext, @p_sessionduration, @p_rfidcode, @p_readerid)";
            return await Database.ExecuteSqlRawAsync(sql, param1, param2, param3, param4, param5, param6);
        }

        /// <summary>
        /// Takes a book RFID string and an int? order id; it calls it_order_book_processed_set,
        /// while ItOrderBookVerifiedSet below takes the same arguments but calls a different
        /// function.
        /// </summary>
        public int ItOrderBookProcessedSet(string pBookrfid, int? pOrderid)
        {
            var param1 = new NpgsqlParameter("@p_bookrfid", SqlNullIfEmpty(pBookrfid, null));
            var param2 = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid, null));
            var sql = "SELECT * FROM public.it_order_book_processed_set(@p_bookrfid, @p_orderid)";
            return Database.ExecuteSqlRaw(sql, param1, param2);
        }

        /// <summary>
        /// Async twin of ItOrderBookProcessedSet.
        /// </summary>
        public async Task<int> ItOrderBookProcessedSetAsync(string pBookrfid, int? pOrderid)
        {
            var param1 = new NpgsqlParameter("@p_bookrfid", SqlNullIfEmpty(pBookrfid, null));
            var param2 = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid, null));
            var sql = "SELECT * FROM public.it_order_book_processed_set(@p_bookrfid, @p_orderid)";
            return await Database.ExecuteSqlRawAsync(sql, param1, param2);
        }

        /// <summary>
        /// Same argument list as ItOrderBookProcessedSet but targets it_order_book_verified_set;
        /// choosing between the two methods decides which database function receives the RFID and
        /// order id.
        /// </summary>
        public int ItOrderBookVerifiedSet(string pBookrfid, int? pOrderid)
        {
            var param1 = new NpgsqlParameter("@p_bookrfid", SqlNullIfEmpty(pBookrfid, null));
            var param2 = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid, null));
            var sql = "SELECT * FROM public.it_order_book_verified_set(@p_bookrfid, @p_orderid)";
            return Database.ExecuteSqlRaw(sql, param1, param2);
        }

        /// <summary>
        /// Async twin of ItOrderBookVerifiedSet.
        /// </summary>
        public async Task<int> ItOrderBookVerifiedSetAsync(string pBookrfid, int? pOrderid)
        {
            var param1 = new NpgsqlParameter("@p_bookrfid", SqlNullIfEmpty(pBookrfid, null));
            var param2 = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid, null));
            var sql = "SELECT * FROM public.it_order_book_verified_set(@p_bookrfid, @p_orderid)";
            return await Database.ExecuteSqlRawAsync(sql, param1, param2);
        }

        /// <summary>
        /// Three arguments, order id, p_sn and state id, with the two integers on either side of
        /// the string; the int? values go out as integer when set.
        /// </summary>
        public int ItOrderStateModify(int? pOrderid, string pSn, int? pStateid)
        {
            var param1 = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid, null));
            var param2 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param3 = new NpgsqlParameter("@p_stateid", SqlNullIfEmpty(pStateid, null));
            var sql = "SELECT * FROM public.it_order_state_modify(@p_orderid, @p_sn, @p_stateid)";
            return Database.ExecuteSqlRaw(sql, param1, param2, param3);
        }

        /// <summary>
        /// Async twin of ItOrderStateModify, returning the count ExecuteSqlRaw reports.
        /// </summary>
        public async Task<int> ItOrderStateModifyAsync(int? pOrderid, string pSn, int? pStateid)
        {
            var param1 = new NpgsqlParameter("@p_orderid", SqlNullIfEmpty(pOrderid, null));
            var param2 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param3 = new NpgsqlParameter("@p_stateid", SqlNullIfEmpty(pStateid, null));
            var sql = "SELECT * FROM public.it_order_state_modify(@p_orderid, @p_sn, @p_stateid)";
            return await Database.ExecuteSqlRawAsync(sql, param1, param2, param3);
        }

        /// <summary>
        /// Read keyed only by p_sn, mapping it_orders_bodies_by_safe_keeper_get rows into
        /// ItOrdersBodiesBySafeKeeperGet_Result.
        /// </summary>
        public List<ItOrdersBodiesBySafeKeeperGet_Result> ItOrdersBodiesBySafeKeeperGet(string pSn)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_orders_bodies_by_safe_keeper_get(@p_sn)";
            return Set<ItOrdersBodiesBySafeKeeperGet_Result>().FromSqlRaw(sql, param1).ToList();
        }

        /// <summary>
        /// Async twin of ItOrdersBodiesBySafeKeeperGet.
        /// </summary>
        public async Task<List<ItOrdersBodiesBySafeKeeperGet_Result>> ItOrdersBodiesBySafeKeeperGetAsync(string pSn)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var sql = "SELECT * FROM public.it_orders_bodies_by_safe_keeper_get(@p_sn)";
            return await Set<ItOrdersBodiesBySafeKeeperGet_Result>().FromSqlRaw(sql, param1).ToListAsync();
        }

        /// <summary>
        /// Two string arguments with p_sn before the RFID code; as with the other text-only pairs,
        /// the placeholder order is the only thing that routes each value to the right function
        /// argument.
        /// </summary>
        public List<ItOrdersByRfidCodeGet_Result> ItOrdersByRfidCodeGet(string pSn, string pRfidcode)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param2 = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode, null));
            var sql = "SELECT * FROM public.it_orders_by_rfid_code_get(@p_sn, @p_rfidcode)";
            return Set<ItOrdersByRfidCodeGet_Result>().FromSqlRaw(sql, param1, param2).ToList();
        }

        /// <summary>
        /// Async twin of ItOrdersByRfidCodeGet with the same SQL text and argument order.
        /// </summary>
        public async Task<List<ItOrdersByRfidCodeGet_Result>> ItOrdersByRfidCodeGetAsync(string pSn, string pRfidcode)
        {
            var param1 = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
            var param2 = new NpgsqlParameter("@p_rfidcode", SqlNullIfEmpty(pRfidcode, null));
            var sql = "SELECT * FROM public.it_orders_by_rfid_code_get(@p_sn, @p_rfidcode)";
            return await Set<ItOrdersByRfidCodeGet_Result>().FromSqlRaw(sql, param1, param2).ToListAsync();
        }
    }
}
