/*
 * Exposes PostgreSQL functions in the public schema as typed methods on an Entity Framework Core
 * DbContext. Each wrapper builds one NpgsqlParameter per argument, passing the value through
 * SqlNullIfEmpty, and puts only placeholders into a fixed SELECT * FROM function(...) text.
 * Functions whose rows are wanted are read through Set<T>().FromSqlRaw and materialized into lists
 * of *_Result types. The rest run through Database.ExecuteSqlRaw, which reports an affected-row
 * count and does not read the selected rows. Most come in synchronous and Task-returning pairs
 * with identical parameter setup; the two methods that hand back a new id through a ref argument
 * bind an InputOutput parameter and pass it to SqlRefResult after the statement runs.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Npgsql;
using Npgsql.PostgresTypes;

namespace Service.Models.AppDbContext
{
	public partial class AppDbContext : DbContext
	{
		/// <summary>
		/// Runs it_safe_keeper_return_bodies_get for one serial and materializes every row it
		/// yields, or an empty list if it yields none. ToList executes at once, so no further LINQ
		/// is composed into the SQL. The result type must be part of this context's model, or EF
		/// Core rejects Set&lt;T&gt;.
		/// </summary>
		public List<ItSafeKeeperReturnBodiesGet_Result> ItSafeKeeperReturnBodiesGet(string? pSn)
		{
			// The value goes through SqlNullIfEmpty before binding. The name must match the @p_sn
			// placeholder in the query text, because Npgsql binds these parameters by name.
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			// Only placeholders appear in the SQL text; the serial travels as a bound parameter
			// and is not spliced into the string.
			string __query = "SELECT * FROM public.it_safe_keeper_return_bodies_get(@p_sn)";
			return this.Set<ItSafeKeeperReturnBodiesGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToList();
		}
		
		/// <summary>
		/// Same query as ItSafeKeeperReturnBodiesGet, but returns the pending ToListAsync task
		/// without awaiting it. A DbContext does not support concurrent operations, so no other
		/// call on this context may start until the task completes.
		/// </summary>
		public Task<List<ItSafeKeeperReturnBodiesGet_Result>> ItSafeKeeperReturnBodiesGetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_safe_keeper_return_bodies_get(@p_sn)";
			return this.Set<ItSafeKeeperReturnBodiesGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToListAsync();
		}
		
		/// <summary>
		/// Calls it_safe_keeper_return_body_add as a non-query. The rows the function selects are
		/// not read, and the int returned is the count reported by ExecuteSqlRaw, not a value
		/// produced by the function.
		/// </summary>
		public int ItSafeKeeperReturnBodyAdd(string? pSn, string? pBookcode, string? pBookname, int? pReturnid)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			var pBookcodeParam = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode));
			var pBooknameParam = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname));
			// pReturnid is an int? handed to the same helper as the strings, so that helper
			// accepts nullable value types as well as strings.
			var pReturnidParam = new NpgsqlParameter("@p_returnid", SqlNullIfEmpty(pReturnid));
			// Placeholder order decides which function argument each value fills. For example,
			// @p_returnid is the fourth argument of it_safe_keeper_return_body_add, whatever order
			// the parameter objects are passed in below.
			string __query = "SELECT * FROM public.it_safe_keeper_return_body_add(@p_sn, @p_bookcode, @p_bookname, @p_returnid)";
			return Database.ExecuteSqlRaw(__query, pSnParam, pBookcodeParam, pBooknameParam, pReturnidParam);
		}
		
		/// <summary>
		/// Task-returning twin of ItSafeKeeperReturnBodyAdd with the same bindings; the count is
		/// available only once the task completes.
		/// </summary>
		public Task<int> ItSafeKeeperReturnBodyAddAsync(string? pSn, string? pBookcode, string? pBookname, int? pReturnid)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			var pBookcodeParam = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode));
			var pBooknameParam = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname));
			var pReturnidParam = new NpgsqlParameter("@p_returnid", SqlNullIfEmpty(pReturnid));
			string __query = "SELECT * FROM public.it_safe_keeper_return_body_add(@p_sn, @p_bookcode, @p_bookname, @p_returnid)";
			return Database.ExecuteSqlRawAsync(__query, pSnParam, pBookcodeParam, pBooknameParam, pReturnidParam);
		}
		
		/// <summary>
		/// Runs it_safe_keeper_return_modify with seven input values plus newId, which is both sent
		/// and read back. The caller's newId is written only after ExecuteSqlRaw returns; if the
		/// statement throws, SqlRefResult is never reached and newId keeps its incoming value.
		/// Returning the id through ref keeps this wrapper synchronous, since C# async methods
		/// cannot take ref parameters.
		/// </summary>
		public int ItSafeKeeperReturnModify(string? pSn, int? pReturnId, int? pCellNumber, string? pPatronCode, string? pPatronName, string? pMasterCode, Guid? pOwnerId, ref int? newId)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			var pReturnIdParam = new NpgsqlParameter("@p_return_id", SqlNullIfEmpty(pReturnId));
			var pCellNumberParam = new NpgsqlParameter("@p_cell_number", SqlNullIfEmpty(pCellNumber));
			var pPatronCodeParam = new NpgsqlParameter("@p_patron_code", SqlNullIfEmpty(pPatronCode));
			var pPatronNameParam = new NpgsqlParameter("@p_patron_name", SqlNullIfEmpty(pPatronName));
			var pMasterCodeParam = new NpgsqlParameter("@p_master_code", SqlNullIfEmpty(pMasterCode));
			// pOwnerId is a Guid? passed through the same helper as the string and int arguments.
			var pOwnerIdParam = new NpgsqlParameter("@p_owner_id", SqlNullIfEmpty(pOwnerId));
			// Built with an object initializer so that Direction can be set to InputOutput. Its
			// starting Value is the caller's current newId, and Size is int.MaxValue.
			var newIdParam = new NpgsqlParameter(){ParameterName="@new_id",Direction= System.Data.ParameterDirection.InputOutput,Value=SqlNullIfEmpty(newId),Size=int.MaxValue};
			string __query = "SELECT * FROM public.it_safe_keeper_return_modify(@p_sn, @p_return_id, @p_cell_number, @p_patron_code, @p_patron_name, @p_master_code, @p_owner_id, @new_id)";
			// The count is held in __result so that the method returns it after the ref copy below
			// has run.
			int __result = Database.ExecuteSqlRaw(__query, pSnParam, pReturnIdParam, pCellNumberParam, pPatronCodeParam, pPatronNameParam, pMasterCodeParam, pOwnerIdParam, newIdParam);
			// Must follow execution: SqlRefResult receives the parameter object after the
			// statement ran and writes into newId through ref.
			SqlRefResult(newIdParam, ref newId);
			return __result;
		}
		
		/// <summary>
		/// Lists the rows of it_safe_keeper_returns_get for one serial, fully materialized by
		/// ToList.
		/// </summary>
		public List<ItSafeKeeperReturnsGet_Result> ItSafeKeeperReturnsGet(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_safe_keeper_returns_get(@p_sn)";
			return this.Set<ItSafeKeeperReturnsGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToList();
		}
		
		/// <summary>
		/// Async form of ItSafeKeeperReturnsGet; the returned task must finish before this context
		/// is used again.
		/// </summary>
		public Task<List<ItSafeKeeperReturnsGet_Result>> ItSafeKeeperReturnsGetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_safe_keeper_returns_get(@p_sn)";
			return this.Set<ItSafeKeeperReturnsGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToListAsync();
		}
		
		/// <summary>
		/// Returns a list of ItSafeKeepersCountGet_Result rows, not a single number. Callers read
		/// the count from the entries, and the list is empty if the function yields no rows.
		/// </summary>
		public List<ItSafeKeepersCountGet_Result> ItSafeKeepersCountGet(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_safe_keepers_count_get(@p_sn)";
			return this.Set<ItSafeKeepersCountGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToList();
		}
		
		public Task<List<ItSafeKeepersCountGet_Result>> ItSafeKeepersCountGetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_safe_keepers_count_get(@p_sn)";
			return this.Set<ItSafeKeepersCountGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToListAsync();
		}
		
		/// <summary>
		/// Runs it_smart_shelf_all_books_offline_set for one serial as a non-query; only the
		/// reported count comes back.
		/// </summary>
		public int ItSmartShelfAllBooksOfflineSet(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_smart_shelf_all_books_offline_set(@p_sn)";
			return Database.ExecuteSqlRaw(__query, pSnParam);
		}
		
		/// <summary>
		/// Task-returning form of ItSmartShelfAllBooksOfflineSet.
		/// </summary>
		public Task<int> ItSmartShelfAllBooksOfflineSetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_smart_shelf_all_books_offline_set(@p_sn)";
			return Database.ExecuteSqlRawAsync(__query, pSnParam);
		}
		
		/// <summary>
		/// Runs it_smart_shelf_count_takes_reset for one serial and discards any selected rows,
		/// returning the ExecuteSqlRaw count.
		/// </summary>
		public int ItSmartShelfCountTakesReset(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_smart_shelf_count_takes_reset(@p_sn)";
			return Database.ExecuteSqlRaw(__query, pSnParam);
		}
		
		/// <summary>
		/// Task-returning form of ItSmartShelfCountTakesReset.
		/// </summary>
		public Task<int> ItSmartShelfCountTakesResetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_smart_shelf_count_takes_reset(@p_sn)";
			return Database.ExecuteSqlRawAsync(__query, pSnParam);
		}
		
		/// <summary>
		/// Materializes it_special_books_get rows for one serial into ItSpecialBooksGet_Result
		/// objects.
		/// </summary>
		public List<ItSpecialBooksGet_Result> ItSpecialBooksGet(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_special_books_get(@p_sn)";
			return this.Set<ItSpecialBooksGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToList();
		}
		
		/// <summary>
		/// Async form of ItSpecialBooksGet.
		/// </summary>
		public Task<List<ItSpecialBooksGet_Result>> ItSpecialBooksGetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_special_books_get(@p_sn)";
			return this.Set<ItSpecialBooksGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToListAsync();
		}
		
		/// <summary>
		/// Runs it_station_add with a serial, library id, type id and name, and returns the new id
		/// through ref newId after execution. It follows the same InputOutput and SqlRefResult
		/// sequence as ItSafeKeeperReturnModify, so it is also synchronous only.
		/// </summary>
		public int ItStationAdd(string? pSn, Guid? pLibraryid, int? pTypeid, string? pName, ref Guid? newId)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
			var pTypeidParam = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid));
			var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
			// Here newId is a Guid?, not an int?, so the value SqlRefResult writes back must fit
			// Guid?.
			var newIdParam = new NpgsqlParameter(){ParameterName="@new_id",Direction= System.Data.ParameterDirection.InputOutput,Value=SqlNullIfEmpty(newId),Size=int.MaxValue};
			string __query = "SELECT * FROM public.it_station_add(@p_sn, @p_libraryid, @p_typeid, @p_name, @new_id)";
			// If this call throws, the ref copy below is skipped and the caller's newId is left
			// unchanged.
			int __result = Database.ExecuteSqlRaw(__query, pSnParam, pLibraryidParam, pTypeidParam, pNameParam, newIdParam);
			SqlRefResult(newIdParam, ref newId);
			return __result;
		}
		
		/// <summary>
		/// Reads it_station_config_get rows for one serial.
		/// </summary>
		public List<ItStationConfigGet_Result> ItStationConfigGet(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_station_config_get(@p_sn)";
			return this.Set<ItStationConfigGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToList();
		}
		
		/// <summary>
		/// Async form of ItStationConfigGet.
		/// </summary>
		public Task<List<ItStationConfigGet_Result>> ItStationConfigGetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_station_config_get(@p_sn)";
			return this.Set<ItStationConfigGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToListAsync();
		}
		
		/// <summary>
		/// Sends the whole configuration as one string parameter to it_station_config_set. Nothing
		/// here parses or checks its content.
		/// </summary>
		public int ItStationConfigSet(string? pSn, string? pConfig)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			var pConfigParam = new NpgsqlParameter("@p_config", SqlNullIfEmpty(pConfig));
			string __query = "SELECT * FROM public.it_station_config_set(@p_sn, @p_config)";
			return Database.ExecuteSqlRaw(__query, pSnParam, pConfigParam);
		}
		
		/// <summary>
		/// Task-returning form of ItStationConfigSet.
		/// </summary>
		public Task<int> ItStationConfigSetAsync(string? pSn, string? pConfig)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			var pConfigParam = new NpgsqlParameter("@p_config", SqlNullIfEmpty(pConfig));
			string __query = "SELECT * FROM public.it_station_config_set(@p_sn, @p_config)";
			return Database.ExecuteSqlRawAsync(__query, pSnParam, pConfigParam);
		}
		
		/// <summary>
		/// Records an event through it_station_event_add. The six values bind by name to the
		/// placeholders, whose order matches the function's argument order, with the bool?
		/// pIshourtype last.
		/// </summary>
		public int ItStationEventAdd(string? pSn, int? pEventid, string? pUsercode, string? pMessage, int? pCount, bool? pIshourtype)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			var pEventidParam = new NpgsqlParameter("@p_eventid", SqlNullIfEmpty(pEventid));
			var pUsercodeParam = new NpgsqlParameter("@p_usercode", SqlNullIfEmpty(pUsercode));
			var pMessageParam = new NpgsqlParameter("@p_message", SqlNullIfEmpty(pMessage));
			var pCountParam = new NpgsqlParameter("@p_count", SqlNullIfEmpty(pCount));
			var pIshourtypeParam = new NpgsqlParameter("@p_ishourtype", SqlNullIfEmpty(pIshourtype));
			string __query = "SELECT * FROM public.it_station_event_add(@p_sn, @p_eventid, @p_usercode, @p_message, @p_count, @p_ishourtype)";
			return Database.ExecuteSqlRaw(__query, pSnParam, pEventidParam, pUsercodeParam, pMessageParam, pCountParam, pIshourtypeParam);
		}
		
		/// <summary>
		/// Task-returning form of ItStationEventAdd with identical bindings.
		/// </summary>
		public Task<int> ItStationEventAddAsync(string? pSn, int? pEventid, string? pUsercode, string? pMessage, int? pCount, bool? pIshourtype)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			var pEventidParam = new NpgsqlParameter("@p_eventid", SqlNullIfEmpty(pEventid));
			var pUsercodeParam = new NpgsqlParameter("@p_usercode", SqlNullIfEmpty(pUsercode));
			var pMessageParam = new NpgsqlParameter("@p_message", SqlNullIfEmpty(pMessage));
			var pCountParam = new NpgsqlParameter("@p_count", SqlNullIfEmpty(pCount));
			var pIshourtypeParam = new NpgsqlParameter("@p_ishourtype", SqlNullIfEmpty(pIshourtype));
			string __query = "SELECT * FROM public.it_station_event_add(@p_sn, @p_eventid, @p_usercode, @p_message, @p_count, @p_ishourtype)";
			return Database.ExecuteSqlRawAsync(__query, pSnParam, pEventidParam, pUsercodeParam, pMessageParam, pCountParam, pIshourtypeParam);
		}
		
		/// <summary>
		/// Reads it_station_info_get rows for one serial.
		/// </summary>
		public List<ItStationInfoGet_Result> ItStationInfoGet(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_station_info_get(@p_sn)";
			return this.Set<ItStationInfoGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToList();
		}
		
		/// <summary>
		/// Async form of ItStationInfoGet.
		/// </summary>
		public Task<List<ItStationInfoGet_Result>> ItStationInfoGetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_station_info_get(@p_sn)";
			return this.Set<ItStationInfoGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToListAsync();
		}
		
		public int ItStationStatesUpdate(string? pSn, bool? pPart1, bool? pPart2, bool? pPart3, bool? pPart4, bool? pPart5, bool? pPart6, bool? pPart7, bool? pPart8, bool? pPart9, bool? pPart10, bool? pPart11, string? pIp)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			var pPart1Param = new NpgsqlParameter("@p_part1", SqlNullIfEmpty(pPart1));
			var pPart2Param = new NpgsqlParameter("@p_part2", SqlNullIfEmpty(pPart2));
			var pPart3Param = new NpgsqlParameter("@p_part3", SqlNullIfEmpty(pPart3));
			var pPart4Param = new NpgsqlParameter("@p_part4", SqlNullIfEmpty(pPart4));
			var pPart5Param = new NpgsqlParameter("@p_part5", SqlNullIfEmpty(pPart5));
			var pPart6Param = new NpgsqlParameter("@p_part6", SqlNullIfEmpty(pPart6));
			var pPart7Param = new NpgsqlParameter("@p_part7", SqlNullIfEmpty(pPart7));
			var pPart8Param = new NpgsqlParameter("@p_part8", SqlNullIfEmpty(pPart8));
			var pPart9Param = new NpgsqlParameter("@p_part9", SqlNullIfEmpty(pPart9));
			var pPart10Param = new NpgsqlParameter("@p_part10", SqlNullIfEmpty(pPart10));
			var pPart11Param = new NpgsqlParameter("@p_part11", SqlNullIfEmpty(pPart11));
			var pIpParam = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp));
			// Renumbering a placeholder here without also renaming its parameter object would
			// leave a name unmatched, and the statement would fail to bind.
			string __query = "SELECT * FROM public.it_station_states_update(@p_sn, @p_part1, @p_part2, @p_part3, @p_part4, @p_part5, @p_part6, @p_part7, @p_part8, @p_part9, @p_part10, @p_part11, @p_ip)";
			return Database.ExecuteSqlRaw(__query, pSnParam, pPart1Param, pPart2Param, pPart3Param, pPart4Param, pPart5Param, pPart6Param, pPart7Param, pPart8Param, pPart9Param, pPart10Param, pPart11Param, pIpParam);
		}
		
		/// <summary>
		/// Task-returning form of ItStationStatesUpdate; the same thirteen parameters are built
		/// before the task starts.
		/// </summary>
		public Task<int> ItStationStatesUpdateAsync(string? pSn, bool? pPart1, bool? pPart2, bool? pPart3, bool? pPart4, bool? pPart5, bool? pPart6, bool? pPart7, bool? pPart8, bool? pPart9, bool? pPart10, bool? pPart11, string? pIp)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			var pPart1Param = new NpgsqlParameter("@p_part1", SqlNullIfEmpty(pPart1));
			var pPart2Param = new NpgsqlParameter("@p_part2", SqlNullIfEmpty(pPart2));
			var pPart3Param = new NpgsqlParameter("@p_part3", SqlNullIfEmpty(pPart3));
			var pPart4Param = new NpgsqlParameter("@p_part4", SqlNullIfEmpty(pPart4));
			var pPart5Param = new NpgsqlParameter("@p_part5", SqlNullIfEmpty(pPart5));
			var pPart6Param = new NpgsqlParameter("@p_part6", SqlNullIfEmpty(pPart6));
			var pPart7Param = new NpgsqlParameter("@p_part7", SqlNullIfEmpty(pPart7));
			var pPart8Param = new NpgsqlParameter("@p_part8", SqlNullIfEmpty(pPart8));
			var pPart9Param = new NpgsqlParameter("@p_part9", SqlNullIfEmpty(pPart9));
			var pPart10Param = new NpgsqlParameter("@p_part10", SqlNullIfEmpty(pPart10));
			var pPart11Param = new NpgsqlParameter("@p_part11", SqlNullIfEmpty(pPart11));
			var pIpParam = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp));
			string __query = "SELECT * FROM public.it_station_states_update(@p_sn, @p_part1, @p_part2, @p_part3, @p_part4, @p_part5, @p_part6, @p_part7, @p_part8, @p_part9, @p_part10, @p_part11, @p_ip)";
			return Database.ExecuteSqlRawAsync(__query, pSnParam, pPart1Param, pPart2Param, pPart3Param, pPart4Param, pPart5Param, pPart6Param, pPart7Param, pPart8Param, pPart9Param, pPart10Param, pPart11Param, pIpParam);
		}
		
		/// <summary>
		/// Reads it_station_type_get rows for one serial.
		/// </summary>
		public List<ItStationTypeGet_Result> ItStationTypeGet(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_station_type_get(@p_sn)";
			return this.Set<ItStationTypeGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToList();
		}
		
		/// <summary>
		/// Async form of ItStationTypeGet.
		/// </summary>
		public Task<List<ItStationTypeGet_Result>> ItStationTypeGetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_station_type_get(@p_sn)";
			return this.Set<ItStationTypeGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToListAsync();
		}
		
		/// <summary>
		/// Reads it_stations_banners_get rows for one serial.
		/// </summary>
		public List<ItStationsBannersGet_Result> ItStationsBannersGet(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_stations_banners_get(@p_sn)";
			return this.Set<ItStationsBannersGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToList();
		}
		
		/// <summary>
		/// Async form of ItStationsBannersGet.
		/// </summary>
		public Task<List<ItStationsBannersGet_Result>> ItStationsBannersGetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_stations_banners_get(@p_sn)";
			return this.Set<ItStationsBannersGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToListAsync();
		}
		
		/// <summary>
		/// Reads it_stations_with_coordinates_get rows for one serial into
		/// ItStationsWithCoordinatesGet_Result objects.
		/// </summary>
		public List<ItStationsWithCoordinatesGet_Result> ItStationsWithCoordinatesGet(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_stations_with_coordinates_get(@p_sn)";
			return this.Set<ItStationsWithCoordinatesGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToList();
		}
		
		/// <summary>
		/// Async form of ItStationsWithCoordinatesGet; as with the other Task-returning wrappers,
		/// await it before reusing this context.
		/// </summary>
		public Task<List<ItStationsWithCoordinatesGet_Result>> ItStationsWithCoordinatesGetAsync(string? pSn)
		{
			var pSnParam = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
			string __query = "SELECT * FROM public.it_stations_with_coordinates_get(@p_sn)";
			return this.Set<ItStationsWithCoordinatesGet_Result>()
				.FromSqlRaw(__query, pSnParam).ToListAsync();
		}
	}
}
