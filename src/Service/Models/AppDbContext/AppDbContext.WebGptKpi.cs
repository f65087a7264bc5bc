/*
 * Exposes PostgreSQL functions in the public schema as typed calls on the shared AppDbContext.
 * Each method builds named Npgsql parameters and wraps the function in a SELECT. Reads materialize
 * the rows into a result type, and updates execute the statement for its affected-row count. Every
 * argument passes through the class's SqlNullIfEmpty helper before it is bound. Most operations
 * come as a synchronous and asynchronous twin with identical SQL and parameter lists, so a changed
 * function signature must be applied to both. EF Core forbids two operations on one context
 * instance at once, so each async call must be awaited before the next starts on the same context.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System.Linq;
using System.Threading.Tasks;

namespace Service.Models.AppDbContext;

 public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Only an async form exists for this read. Both ids are handed straight to the function,
        /// and any filtering or treatment of a null id happens in SQL, not here.
        /// </summary>
        public async Task<List<WebGptGetTemplateStations_Result>> WebGptGetTemplateStationsAsync(Guid? pLibraryid, int? pTemplateid)
        {
            // Npgsql binds these by name, so their order in the array is free. The placeholder
            // order inside the function call is different: PostgreSQL matches arguments by
            // position, so swapping two placeholders silently feeds each value to the wrong
            // function argument.
            var parameters = new[]
            {
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid)),
                new NpgsqlParameter("@p_templateid", SqlNullIfEmpty(pTemplateid))
            };

            // SELECT * lets EF map result columns to WebGptGetTemplateStations_Result properties
            // by name. A mapped property whose column the function stops returning makes
            // materialization throw, while extra columns are ignored.
            string sql = @"SELECT * FROM public.web_gpt_get_template_stations(@p_libraryid, @p_templateid)";

            // The raw SQL is not composed with further LINQ, so EF adds no ordering and rows
            // arrive in the order the function yields them. The whole list is materialized before
            // the task completes.
            return await Set<WebGptGetTemplateStations_Result>()
                .FromSqlRaw(sql, parameters)
                .ToListAsync();
        }
        /// <summary>
        /// Synchronous twin of WebGptGetTopQueriesAsync, blocking the caller for the round trip.
        /// The date bounds go through as given; whether the range is inclusive, and what a null
        /// bound means, is decided by the function.
        /// </summary>
        public List<WebGptGetTopQueries_Result> WebGptGetTopQueries(Guid? pLibraryid, Guid? pStationid, DateTime? pStartdate, DateTime? pEnddate)
        {
            // Four parameters, matched by name to the four placeholders below. Adding one to the
            // function means adding it both here and in the SQL text, or the call no longer
            // resolves to the intended overload.
            var parameters = new[]
            {
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid)),
                new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid)),
                new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate)),
                new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate))
            };

            string sql = "SELECT * FROM public.web_gpt_get_top_queries(@p_libraryid, @p_stationid, @p_startdate, @p_enddate)";

            return Set<WebGptGetTopQueries_Result>()
                .FromSqlRaw(sql, parameters)
                .ToList();
        }
        /// <summary>
        /// Same SQL and parameters as WebGptGetTopQueries, awaited instead of blocking. Keep both
        /// bodies in step when the function changes.
        /// </summary>
        public async Task<List<WebGptGetTopQueries_Result>> WebGptGetTopQueriesAsync(Guid? pLibraryid, Guid? pStationid, DateTime? pStartdate, DateTime? pEnddate)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid)),
                new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid)),
                new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate)),
                new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate))
            };

            string sql = "SELECT * FROM public.web_gpt_get_top_queries(@p_libraryid, @p_stationid, @p_startdate, @p_enddate)";

            return await Set<WebGptGetTopQueries_Result>()
                .FromSqlRaw(sql, parameters)
                .ToListAsync();
        }
        /// <summary>
        /// Reads settings by library id, while WebGptUpdateVoiceAssistantSettings writes them by
        /// station id, so a read after an update reflects the change only as far as the function
        /// links stations to libraries.
        /// </summary>
        public List<WebGptGetVoiceAssistantSettings_Result> WebGptGetVoiceAssistantSettings(Guid? pLibraryid)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid))
            };

            string sql = @"SELECT * FROM public.web_gpt_get_voice_assistant_settings(@p_libraryid)";

            return Set<WebGptGetVoiceAssistantSettings_Result>()
                .FromSqlRaw(sql, parameters)
                .ToList();
        }
        /// <summary>
        /// Async twin of WebGptGetVoiceAssistantSettings with the same single parameter and SQL.
        /// </summary>
        public async Task<List<WebGptGetVoiceAssistantSettings_Result>> WebGptGetVoiceAssistantSettingsAsync(Guid? pLibraryid)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid))
            };

            string sql = @"SELECT * FROM public.web_gpt_get_voice_assistant_settings(@p_libraryid)";

            return await Set<WebGptGetVoiceAssistantSettings_Result>()
                .FromSqlRaw(sql, parameters)
                .ToListAsync();
        }
        /// <summary>
        /// pIsactive is a nullable bool passed through unchanged. With true, false or null the
        /// function receives exactly that value, and any "no filter" meaning of null lives in SQL.
        /// </summary>
        public List<WebGptGetVoiceResponseTemplates_Result> WebGptGetVoiceResponseTemplates(Guid? pLibraryid, bool? pIsactive)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid)),
                new NpgsqlParameter("@p_isactive", SqlNullIfEmpty(pIsactive))
            };

            string sql = @"SELECT * FROM public.web_gpt_get_voice_response_templates(@p_libraryid, @p_isactive)";

            return Set<WebGptGetVoiceResponseTemplates_Result>()
                .FromSqlRaw(sql, parameters)
                .ToList();
        }
        /// <summary>
        /// Async twin of WebGptGetVoiceResponseTemplates; the two differ only in ToListAsync versus
        /// ToList.
        /// </summary>
        public async Task<List<WebGptGetVoiceResponseTemplates_Result>> WebGptGetVoiceResponseTemplatesAsync(Guid? pLibraryid, bool? pIsactive)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid)),
                new NpgsqlParameter("@p_isactive", SqlNullIfEmpty(pIsactive))
            };

            string sql = @"SELECT * FROM public.web_gpt_get_voice_response_templates(@p_libraryid, @p_isactive)";

            return await Set<WebGptGetVoiceResponseTemplates_Result>()
                .FromSqlRaw(sql, parameters)
                .ToListAsync();
        }
        /// <summary>
        /// The function takes no arguments, so FromSqlRaw is called without a parameter array.
        /// Adding a placeholder later requires passing parameters here too.
        /// </summary>
        public List<WebGptGetVoiceTypes_Result> WebGptGetVoiceTypes()
        {
            string sql = @"SELECT * FROM public.web_gpt_get_voice_types()";

            return Set<WebGptGetVoiceTypes_Result>()
                .FromSqlRaw(sql)
                .ToList();
        }
        /// <summary>
        /// Async twin of WebGptGetVoiceTypes with the same parameterless SQL.
        /// </summary>
        public async Task<List<WebGptGetVoiceTypes_Result>> WebGptGetVoiceTypesAsync()
        {
            string sql = @"SELECT * FROM public.web_gpt_get_voice_types()";

            return await Set<WebGptGetVoiceTypes_Result>()
                .FromSqlRaw(sql)
                .ToListAsync();
        }
        /// <summary>
        /// Runs through ExecuteSqlRaw, which reads no result set. Whatever the function returns is
        /// discarded, and the int is the row count the provider reports for the statement, not a
        /// value computed by the function.
        /// </summary>
        public int WebGptUpdateTemplateStations(int? pTemplateid, Guid? pStationid, bool? pIsactive)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_templateid", SqlNullIfEmpty(pTemplateid)),
                new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid)),
                new NpgsqlParameter("@p_isactive", SqlNullIfEmpty(pIsactive))
            };

            string sql = @"SELECT * FROM public.web_gpt_update_template_stations(@p_templateid, @p_stationid, @p_isactive)";

            // Executes immediately, outside SaveChanges, and joins a transaction only if one is
            // already open on Database. Entities already tracked by this context are not refreshed
            // by the change.
            return this.Database.ExecuteSqlRaw(sql, parameters);
        }

        /// <summary>
        /// Async twin of WebGptUpdateTemplateStations. The returned count has the same meaning, so
        /// callers cannot read the function's own outcome from it.
        /// </summary>
        public async Task<int> WebGptUpdateTemplateStationsAsync(int? pTemplateid, Guid? pStationid, bool? pIsactive)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_templateid", SqlNullIfEmpty(pTemplateid)),
                new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid)),
                new NpgsqlParameter("@p_isactive", SqlNullIfEmpty(pIsactive))
            };

            string sql = @"SELECT * FROM public.web_gpt_update_template_stations(@p_templateid, @p_stationid, @p_isactive)";

            return await this.Database.ExecuteSqlRawAsync(sql, parameters);
        }
        
        /// <summary>
        /// Four settings values are sent in one call. A null for any of them reaches the function
        /// as a null argument, and this method does not check them.
        /// </summary>
        public int WebGptUpdateVoiceAssistantSettings(Guid? pStationid, bool? pIsenabled, int? pVoicetypeid, int? pLanguageid)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid)),
                new NpgsqlParameter("@p_isenabled", SqlNullIfEmpty(pIsenabled)),
                new NpgsqlParameter("@p_voicetypeid", SqlNullIfEmpty(pVoicetypeid)),
                new NpgsqlParameter("@p_languageid", SqlNullIfEmpty(pLanguageid))
            };

            string sql = @"SELECT * FROM public.web_gpt_update_voice_assistant_settings(@p_stationid, @p_isenabled, @p_voicetypeid, @p_languageid)";

            return this.Database.ExecuteSqlRaw(sql, parameters);
        }

        /// <summary>
        /// Async twin of WebGptUpdateVoiceAssistantSettings with identical placeholders in the same
        /// positional order.
        /// </summary>
        public async Task<int> WebGptUpdateVoiceAssistantSettingsAsync(Guid? pStationid, bool? pIsenabled, int? pVoicetypeid, int? pLanguageid)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid)),
                new NpgsqlParameter("@p_isenabled", SqlNullIfEmpty(pIsenabled)),
                new NpgsqlParameter("@p_voicetypeid", SqlNullIfEmpty(pVoicetypeid)),
                new NpgsqlParameter("@p_languageid", SqlNullIfEmpty(pLanguageid))
            };

            string sql = @"SELECT * FROM public.web_gpt_update_voice_assistant_settings(@p_stationid, @p_isenabled, @p_voicetypeid, @p_languageid)";

            return await this.Database.ExecuteSqlRawAsync(sql, parameters);
        }
 
        /// <summary>
        /// Eight arguments are bound by name and placed positionally in the SQL. Because several
        /// neighbours share a type (pQuestiontext and pAnswertext, pFontcolor and pBordercolor), a
        /// transposed placeholder raises no type error; it silently writes the wrong text or
        /// colour.
        /// </summary>
        public int WebGptUpdateVoiceResponseTemplate(int? pTemplateid, Guid? pLibraryid, string pQuestiontext, string pAnswertext, bool? pIsactive, int? pFontsize, string pFontcolor, string pBordercolor)
        {
            // Strings are bound like the other values. Their length, the font size range and the
            // colour format are not validated here, so any limits are enforced only by the
            // function or its table.
            var parameters = new[]
            {
                new NpgsqlParameter("@p_templateid", SqlNullIfEmpty(pTemplateid)),
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid)),
                new NpgsqlParameter("@p_questiontext", SqlNullIfEmpty(pQuestiontext)),
                new NpgsqlParameter("@p_answertext", SqlNullIfEmpty(pAnswertext)),
                new NpgsqlParameter("@p_isactive", SqlNullIfEmpty(pIsactive)),
                new NpgsqlParameter("@p_fontsize", SqlNullIfEmpty(pFontsize)),
                new NpgsqlParameter("@p_fontcolor", SqlNullIfEmpty(pFontcolor)),
                new NpgsqlParameter("@p_bordercolor", SqlNullIfEmpty(pBordercolor))
            };

            string sql = @"SELECT * FROM public.web_gpt_update_voice_response_template(@p_templateid, @p_libraryid, @p_questiontext, @p_answertext, @p_isactive, @p_fontsize, @p_fontcolor, @p_bordercolor)";

            // As with the other updates, the function's own return value is dropped; only the
            // statement's reported row count reaches the caller.
            return this.Database.ExecuteSqlRaw(sql, parameters);
        }

        /// <summary>
        /// Async twin of WebGptUpdateVoiceResponseTemplate. Keep the eight-parameter order
        /// identical in both SQL strings.
        /// </summary>
        public async Task<int> WebGptUpdateVoiceResponseTemplateAsync(int? pTemplateid, Guid? pLibraryid, string pQuestiontext, string pAnswertext, bool? pIsactive, int? pFontsize, string pFontcolor, string pBordercolor)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_templateid", SqlNullIfEmpty(pTemplateid)),
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid)),
                new NpgsqlParameter("@p_questiontext", SqlNullIfEmpty(pQuestiontext)),
                new NpgsqlParameter("@p_answertext", SqlNullIfEmpty(pAnswertext)),
                new NpgsqlParameter("@p_isactive", SqlNullIfEmpty(pIsactive)),
                new NpgsqlParameter("@p_fontsize", SqlNullIfEmpty(pFontsize)),
                new NpgsqlParameter("@p_fontcolor", SqlNullIfEmpty(pFontcolor)),
                new NpgsqlParameter("@p_bordercolor", SqlNullIfEmpty(pBordercolor))
            };

            string sql = @"SELECT * FROM public.web_gpt_update_voice_response_template(@p_templateid, @p_libraryid, @p_questiontext, @p_answertext, @p_isactive, @p_fontsize, @p_fontcolor, @p_bordercolor)";

            return await this.Database.ExecuteSqlRawAsync(sql, parameters);
        }

		/// <summary>
		/// The search string is bound as a parameter value, not spliced into the SQL, so any
		/// wildcard or pattern matching must be applied by the function.
		/// </summary>
		public List<WebKpiEployeesGet_Result> WebKpiEployeesGet(Guid? pLibraryid, Guid? pOwnerid, string pSearchstring)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid)),
                new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid)),
                new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring))
            };

            string sql = @"SELECT * FROM public.web_kpi_eployees_get(@p_libraryid, @p_ownerid, @p_searchstring)";

            return Set<WebKpiEployeesGet_Result>().FromSqlRaw(sql, parameters).ToList();
        }
        /// <summary>
        /// Async twin of WebKpiEployeesGet, with the same three parameters and function name.
        /// </summary>
        public async Task<List<WebKpiEployeesGet_Result>> WebKpiEployeesGetAsync(Guid? pLibraryid, Guid? pOwnerid, string pSearchstring)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid)),
                new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid)),
                new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring))
            };

            string sql = @"SELECT * FROM public.web_kpi_eployees_get(@p_libraryid, @p_ownerid, @p_searchstring)";

            return await Set<WebKpiEployeesGet_Result>().FromSqlRaw(sql, parameters).ToListAsync();
        }

		/// <summary>
		/// Sort column, sort direction, page size and offset are passed untouched. Ordering and
		/// slicing happen entirely in the function, and no range check runs here, so zero or
		/// negative values reach SQL as they are.
		/// </summary>
		public List<WebKpiHistoryByServiceGet_Result> WebKpiHistoryByServiceGet(int? pServiceid, DateTime? pDatestart, DateTime? pDateend, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_serviceid", SqlNullIfEmpty(pServiceid)),
                new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart)),
                new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend)),
                new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid)),
                new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection)),
                new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage)),
                new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset))
            };

            // No OrderBy or Skip/Take is composed on this query, so the page the function returns
            // is exactly the page the caller gets, in the function's order.
            string sql = @"SELECT * FROM public.web_kpi_history_by_service_get(@p_serviceid, @p_datestart, @p_dateend, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

            return Set<WebKpiHistoryByServiceGet_Result>().FromSqlRaw(sql, parameters).ToList();
        }

        /// <summary>
        /// Async twin of WebKpiHistoryByServiceGet. Its seven placeholders must stay in the same
        /// positional order as in the synchronous SQL.
        /// </summary>
        public async Task<List<WebKpiHistoryByServiceGet_Result>> WebKpiHistoryByServiceGetAsync(int? pServiceid, DateTime? pDatestart, DateTime? pDateend, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_serviceid", SqlNullIfEmpty(pServiceid)),
                new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart)),
                new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend)),
                new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid)),
                new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection)),
                new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage)),
                new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset))
            };

            string sql = @"SELECT * FROM public.web_kpi_history_by_service_get(@p_serviceid, @p_datestart, @p_dateend, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";

            return await Set<WebKpiHistoryByServiceGet_Result>().FromSqlRaw(sql, parameters).ToListAsync();
        }

		/// <summary>
		/// Report keyed by an int login id, unlike the Guid keys used by the other employee and
		/// library queries. Callers must pass the login's numeric id.
		/// </summary>
		public List<WebKpiReportByEmployeeGet_Result> WebKpiReportByEmployeeGet(int? pLoginid, DateTime? pDatestart, DateTime? pDateend)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid)),
                new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart)),
                new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend))
            };

            // The date pair follows the same placeholder order as the service report below, start
            // before end, so a swapped pair is not detected by either method.
            string sql = @"SELECT * FROM public.web_kpi_report_by_employee_get(@p_loginid, @p_datestart, @p_dateend)";

            return Set<WebKpiReportByEmployeeGet_Result>().FromSqlRaw(sql, parameters).ToList();
        }
        /// <summary>
        /// Async twin of WebKpiReportByEmployeeGet, materializing the full list before the task
        /// completes.
        /// </summary>
        public async Task<List<WebKpiReportByEmployeeGet_Result>> WebKpiReportByEmployeeGetAsync(int? pLoginid, DateTime? pDatestart, DateTime? pDateend)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid)),
                new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart)),
                new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend))
            };

            string sql = @"SELECT * FROM public.web_kpi_report_by_employee_get(@p_loginid, @p_datestart, @p_dateend)";

            return await Set<WebKpiReportByEmployeeGet_Result>().FromSqlRaw(sql, parameters).ToListAsync();
        }

		/// <summary>
		/// Same parameter shape as the employee report, but keyed by service id and read into
		/// WebKpiReportByServiceGet_Result.
		/// </summary>
		public List<WebKpiReportByServiceGet_Result> WebKpiReportByServiceGet(int? pServiceid, DateTime? pDatestart, DateTime? pDateend)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_serviceid", SqlNullIfEmpty(pServiceid)),
                new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart)),
                new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend))
            };

            string sql = @"SELECT * FROM public.web_kpi_report_by_service_get(@p_serviceid, @p_datestart, @p_dateend)";

            return Set<WebKpiReportByServiceGet_Result>().FromSqlRaw(sql, parameters).ToList();
        }
        /// <summary>
        /// Async twin of WebKpiReportByServiceGet, with the same SQL and the same three named
        /// parameters.
        /// </summary>
        public async Task<List<WebKpiReportByServiceGet_Result>> WebKpiReportByServiceGetAsync(int? pServiceid, DateTime? pDatestart, DateTime? pDateend)
        {
            var parameters = new[]
            {
                new NpgsqlParameter("@p_serviceid", SqlNullIfEmpty(pServiceid)),
                new NpgsqlParameter("@p_datestart", SqlNullIfEmpty(pDatestart)),
                new NpgsqlParameter("@p_dateend", SqlNullIfEmpty(pDateend))
            };

            string sql = @"SELECT * FROM public.web_kpi_report_by_service_get(@p_serviceid, @p_datestart, @p_dateend)";

            return await Set<WebKpiReportByServiceGet_Result>().FromSqlRaw(sql, parameters).ToListAsync();
        }
    }
