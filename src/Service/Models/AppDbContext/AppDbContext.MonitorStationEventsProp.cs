/*
 * Wraps a set of PostgreSQL functions in the public schema as methods on AppDbContext, spread over
 * several partial class blocks that all extend the same context. Each method builds one
 * NpgsqlParameter per argument, passing every value through SqlNullIfEmpty, then issues a raw
 * SELECT * FROM statement over the matching function, with placeholders that name those
 * parameters. The Get methods map the function's rows onto a result type through
 * Set<T>().FromSqlRaw and buffer them into a list. The Add, Clear and Modify methods run through
 * Database.ExecuteSqlRaw and return only EF Core's affected-row count, discarding any rows the
 * function yields. Most operations come as a synchronous and an Async pair that share identical
 * SQL text and parameter names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext
{

    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Only an async form exists for adding a station event. Nine values go to
        /// monitor_station_event_add, and each is wrapped in its own freshly created parameter
        /// object on every call.
        /// </summary>
        public Task<int> MonitorStationEventAddAsync(Guid? pInternalguid, long? pId, Guid? pStationid, DateTime? pDateevent, int? pEventid, string pMessage, int? pCount, string pUsercode, int? pPairid)
        {
            // Each placeholder name given here must match one in the SQL string exactly. If a name
            // is renamed on one side only, PostgreSQL rejects the command because a placeholder
            // has no bound value.
            var internalguidParam = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid));
            var idParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
            var stationidParam = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid));
            var dateeventParam = new NpgsqlParameter("@p_dateevent", SqlNullIfEmpty(pDateevent));
            var eventidParam = new NpgsqlParameter("@p_eventid", SqlNullIfEmpty(pEventid));
            var messageParam = new NpgsqlParameter("@p_message", SqlNullIfEmpty(pMessage));
            var countParam = new NpgsqlParameter("@p_count", SqlNullIfEmpty(pCount));
            var usercodeParam = new NpgsqlParameter("@p_usercode", SqlNullIfEmpty(pUsercode));
            var pairidParam = new NpgsqlParameter("@p_pairid", SqlNullIfEmpty(pPairid));
            // The order of placeholders in this string is what the database function receives
            // positionally. Reordering them means the function reads, for example, the message
            // where it expects the event id.
            var sql = "SELECT * FROM public.monitor_station_event_add(@p_internalguid, @p_id, @p_stationid, @p_dateevent, @p_eventid, @p_message, @p_count, @p_usercode, @p_pairid)";
            // ExecuteSqlRawAsync reports an affected-row count, not the function's output. Any
            // value the function selects is not read by this code. The task is returned unawaited,
            // so the caller must await it before using this context again, because EF Core does
            // not run two operations on one context at once.
            return Database.ExecuteSqlRawAsync(sql, internalguidParam, idParam, stationidParam, dateeventParam, eventidParam, messageParam, countParam, usercodeParam, pairidParam);
        }
    }

    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Synchronous twin of MonitorStationEventsClearAsync, with identical SQL. How the start id
        /// is interpreted is left entirely to the database function.
        /// </summary>
        public int MonitorStationEventsClear(Guid? pInternalguid, long? pStartid)
        {
            var internalguidParam = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid));
            var startidParam = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid));
            var sql = "SELECT * FROM public.monitor_station_events_clear(@p_internalguid, @p_startid)";
            // Blocks the calling thread until the statement finishes. The int is EF Core's
            // affected-row count, not a value produced by the function.
            return Database.ExecuteSqlRaw(sql, internalguidParam, startidParam);
        }

        /// <summary>
        /// Same statement as MonitorStationEventsClear, built with new parameter objects so neither
        /// form shares them with the other.
        /// </summary>
        public Task<int> MonitorStationEventsClearAsync(Guid? pInternalguid, long? pStartid)
        {
            var internalguidParam = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid));
            var startidParam = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid));
            var sql = "SELECT * FROM public.monitor_station_events_clear(@p_internalguid, @p_startid)";
            // The returned task must be awaited before the next call on this context, because
            // operations on one context cannot overlap.
            return Database.ExecuteSqlRawAsync(sql, internalguidParam, startidParam);
        }
    }

    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Reads rows from prop_ais_get for a login id and owner id. Set&lt;PropAisGet_Result&gt;()
        /// only works if that type is part of the model. Each column the function returns must map
        /// to one of its properties, or materialization fails.
        /// </summary>
        public List<PropAisGet_Result> PropAisGet(int? pLoginid, Guid? pOwnerid)
        {
            var loginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var owneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.prop_ais_get(@p_loginid, @p_ownerid)";
            // ToList runs the query at once. If the function returns no rows, the result is an
            // empty list rather than null.
            return this.Set<PropAisGet_Result>().FromSqlRaw(sql, loginidParam, owneridParam).ToList();
        }

        /// <summary>
        /// Async twin of PropAisGet, with the same SQL and parameter names.
        /// </summary>
        public Task<List<PropAisGet_Result>> PropAisGetAsync(int? pLoginid, Guid? pOwnerid)
        {
            var loginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var owneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.prop_ais_get(@p_loginid, @p_ownerid)";
            // ToListAsync buffers every row before the task completes. A later change to the
            // function's columns affects both forms in the same way.
            return this.Set<PropAisGet_Result>().FromSqlRaw(sql, loginidParam, owneridParam).ToListAsync();
        }

        /// <summary>
        /// Passes eighteen values to prop_ais_modify: a login id and owner id, server connection
        /// fields, a days count, text codes, and eight nullable flags.
        /// </summary>
        public int PropAisModify(int? pLoginid, Guid? pOwnerid, string pServeraddress, int? pServerport, string pServerlogin, string pServerpassword, int? pDaystoreturncount, string pBooksdb, string pLocationcode, string pInstitutionid, bool? pIsagecontrolenabled, bool? pIsonlyoneprolong, bool? pIscheckdebts, bool? pIsallowtakeifdebts, bool? pIsallowreturnifdebts, bool? pIsauthrequired, bool? pIsusefilelog, bool? pIsusesip2)
        {
            // The short local names do not match the placeholders. Only the name string given to
            // each NpgsqlParameter ties it to the SQL.
            var pLogin = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwner = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var pServeraddr = new NpgsqlParameter("@p_serveraddress", SqlNullIfEmpty(pServeraddress));
            var pSrvPort = new NpgsqlParameter("@p_serverport", SqlNullIfEmpty(pServerport));
            var pSrvLogin = new NpgsqlParameter("@p_serverlogin", SqlNullIfEmpty(pServerlogin));
            var pSrvPass = new NpgsqlParameter("@p_serverpassword", SqlNullIfEmpty(pServerpassword));
            var pDays = new NpgsqlParameter("@p_daystoreturncount", SqlNullIfEmpty(pDaystoreturncount));
            var pBooks = new NpgsqlParameter("@p_booksdb", SqlNullIfEmpty(pBooksdb));
            var pLoc = new NpgsqlParameter("@p_locationcode", SqlNullIfEmpty(pLocationcode));
            var pInst = new NpgsqlParameter("@p_institutionid", SqlNullIfEmpty(pInstitutionid));
            var pAge = new NpgsqlParameter("@p_isagecontrolenabled", SqlNullIfEmpty(pIsagecontrolenabled));
            var pOnlyOneProlong = new NpgsqlParameter("@p_isonlyoneprolong", SqlNullIfEmpty(pIsonlyoneprolong));
            var pDebts = new NpgsqlParameter("@p_ischeckdebts", SqlNullIfEmpty(pIscheckdebts));
            var pAllowTake = new NpgsqlParameter("@p_isallowtakeifdebts", SqlNullIfEmpty(pIsallowtakeifdebts));
            var pAllowRet = new NpgsqlParameter("@p_isallowreturnifdebts", SqlNullIfEmpty(pIsallowreturnifdebts));
            var pAuth = new NpgsqlParameter("@p_isauthrequired", SqlNullIfEmpty(pIsauthrequired));
            var pLog = new NpgsqlParameter("@p_isusefilelog", SqlNullIfEmpty(pIsusefilelog));
            var pSip2 = new NpgsqlParameter("@p_isusesip2", SqlNullIfEmpty(pIsusesip2));
            // This placeholder list fixes the positional order the database function receives.
            // Adding, dropping or moving an argument means editing this string, the array below,
            // and the same pair in PropAisModifyAsync together.
            var sql = "SELECT * FROM public.prop_ais_modify(@p_loginid, @p_ownerid, @p_serveraddress, @p_serverport, @p_serverlogin, @p_serverpassword, @p_daystoreturncount, @p_booksdb, @p_locationcode, @p_institutionid, @p_isagecontrolenabled, @p_isonlyoneprolong, @p_ischeckdebts, @p_isallowtakeifdebts, @p_isallowreturnifdebts, @p_isauthrequired, @p_isusefilelog, @p_isusesip2)";
            // The explicit object array is what a params argument would build anyway. Its order
            // does not decide binding, which goes by parameter name, but keeping it in step with
            // the SQL makes mismatches easier to spot.
            return Database.ExecuteSqlRaw(sql, new object[] { pLogin, pOwner, pServeraddr, pSrvPort, pSrvLogin, pSrvPass, pDays, pBooks, pLoc, pInst, pAge, pOnlyOneProlong, pDebts, pAllowTake, pAllowRet, pAuth, pLog, pSip2 });
        }

        /// <summary>
        /// Async twin of PropAisModify. The parameter list and SQL text must stay identical to the
        /// synchronous form.
        /// </summary>
        public Task<int> PropAisModifyAsync(int? pLoginid, Guid? pOwnerid, string pServeraddress, int? pServerport, string pServerlogin, string pServerpassword, int? pDaystoreturncount, string pBooksdb, string pLocationcode, string pInstitutionid, bool? pIsagecontrolenabled, bool? pIsonlyoneprolong, bool? pIscheckdebts, bool? pIsallowtakeifdebts, bool? pIsallowreturnifdebts, bool? pIsauthrequired, bool? pIsusefilelog, bool? pIsusesip2)
        {
            var pLogin = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwner = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var pServeraddr = new NpgsqlParameter("@p_serveraddress", SqlNullIfEmpty(pServeraddress));
            var pSrvPort = new NpgsqlParameter("@p_serverport", SqlNullIfEmpty(pServerport));
            var pSrvLogin = new NpgsqlParameter("@p_serverlogin", SqlNullIfEmpty(pServerlogin));
            var pSrvPass = new NpgsqlParameter("@p_serverpassword", SqlNullIfEmpty(pServerpassword));
            var pDays = new NpgsqlParameter("@p_daystoreturncount", SqlNullIfEmpty(pDaystoreturncount));
            var pBooks = new NpgsqlParameter("@p_booksdb", SqlNullIfEmpty(pBooksdb));
            var pLoc = new NpgsqlParameter("@p_locationcode", SqlNullIfEmpty(pLocationcode));
            var pInst = new NpgsqlParameter("@p_institutionid", SqlNullIfEmpty(pInstitutionid));
            var pAge = new NpgsqlParameter("@p_isagecontrolenabled", SqlNullIfEmpty(pIsagecontrolenabled));
            var pOnlyOneProlong = new NpgsqlParameter("@p_isonlyoneprolong", SqlNullIfEmpty(pIsonlyoneprolong));
            var pDebts = new NpgsqlParameter("@p_ischeckdebts", SqlNullIfEmpty(pIscheckdebts));
            var pAllowTake = new NpgsqlParameter("@p_isallowtakeifdebts", SqlNullIfEmpty(pIsallowtakeifdebts));
            var pAllowRet = new NpgsqlParameter("@p_isallowreturnifdebts", SqlNullIfEmpty(pIsallowreturnifdebts));
            var pAuth = new NpgsqlParameter("@p_isauthrequired", SqlNullIfEmpty(pIsauthrequired));
            var pLog = new NpgsqlParameter("@p_isusefilelog", SqlNullIfEmpty(pIsusefilelog));
            var pSip2 = new NpgsqlParameter("@p_isusesip2", SqlNullIfEmpty(pIsusesip2));
            // Must match the string in PropAisModify character for character in its placeholder
            // order, or the two forms would send values to different function arguments.
            var sql = "SELECT * FROM public.prop_ais_modify(@p_loginid, @p_ownerid, @p_serveraddress, @p_serverport, @p_serverlogin, @p_serverpassword, @p_daystoreturncount, @p_booksdb, @p_locationcode, @p_institutionid, @p_isagecontrolenabled, @p_isonlyoneprolong, @p_ischeckdebts, @p_isallowtakeifdebts, @p_isallowreturnifdebts, @p_isauthrequired, @p_isusefilelog, @p_isusesip2)";
            // Returns the affected-row count as an unawaited task. The caller awaits it before
            // issuing further work on this context.
            return Database.ExecuteSqlRawAsync(sql, new object[] { pLogin, pOwner, pServeraddr, pSrvPort, pSrvLogin, pSrvPass, pDays, pBooks, pLoc, pInst, pAge, pOnlyOneProlong, pDebts, pAllowTake, pAllowRet, pAuth, pLog, pSip2 });
        }
    }

    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Reads the rows of prop_common_get for a login id and owner id. PropCommonGet_Result must
        /// be in the model, with properties matching the returned columns.
        /// </summary>
        public List<PropCommonGet_Result> PropCommonGet(int? pLoginid, Guid? pOwnerid)
        {
            var loginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var owneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.prop_common_get(@p_loginid, @p_ownerid)";
            // Runs immediately and returns an empty list when the function yields nothing.
            return this.Set<PropCommonGet_Result>().FromSqlRaw(sql, loginidParam, owneridParam).ToList();
        }

        /// <summary>
        /// Async twin of PropCommonGet, sharing its SQL and parameter names.
        /// </summary>
        public Task<List<PropCommonGet_Result>> PropCommonGetAsync(int? pLoginid, Guid? pOwnerid)
        {
            var loginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var owneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.prop_common_get(@p_loginid, @p_ownerid)";
            return this.Set<PropCommonGet_Result>().FromSqlRaw(sql, loginidParam, owneridParam).ToListAsync();
        }

        public int PropCommonModify(int? pLoginid, Guid? pOwnerid, bool? pIsusesendchar, bool? pIsuseeasAlarms, bool? pIsignoredmCardtype, double? pReceiptwidth, bool? pIsuseeas)
        {
            var pLogin = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwner = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var pSend = new NpgsqlParameter("@p_isusesendchar", SqlNullIfEmpty(pIsusesendchar));
            var pEasAlarms = new NpgsqlParameter("@p_isuseeas_alarms", SqlNullIfEmpty(pIsuseeasAlarms));
            var pDm = new NpgsqlParameter("@p_isignoredm_cardtype", SqlNullIfEmpty(pIsignoredmCardtype));
            var pWidth = new NpgsqlParameter("@p_receiptwidth", SqlNullIfEmpty(pReceiptwidth));
            var pUseEas = new NpgsqlParameter("@p_isuseeas", SqlNullIfEmpty(pIsuseeas));
            // The @p_isuseeas flag sent here is also what PropEasModify sends on its own, there
            // with only a login id.
            var sql = "SELECT * FROM public.prop_common_modify(@p_loginid, @p_ownerid, @p_isusesendchar, @p_isuseeas_alarms, @p_isignoredm_cardtype, @p_receiptwidth, @p_isuseeas)";
            // Only the affected-row count comes back. Whatever the function selects is discarded.
            return Database.ExecuteSqlRaw(sql, new object[] { pLogin, pOwner, pSend, pEasAlarms, pDm, pWidth, pUseEas });
        }

        /// <summary>
        /// Async twin of PropCommonModify. Keep the seven placeholders and their names identical
        /// between the two.
        /// </summary>
        public Task<int> PropCommonModifyAsync(int? pLoginid, Guid? pOwnerid, bool? pIsusesendchar, bool? pIsuseeasAlarms, bool? pIsignoredmCardtype, double? pReceiptwidth, bool? pIsuseeas)
        {
            var pLogin = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwner = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var pSend = new NpgsqlParameter("@p_isusesendchar", SqlNullIfEmpty(pIsusesendchar));
            var pEasAlarms = new NpgsqlParameter("@p_isuseeas_alarms", SqlNullIfEmpty(pIsuseeasAlarms));
            var pDm = new NpgsqlParameter("@p_isignoredm_cardtype", SqlNullIfEmpty(pIsignoredmCardtype));
            var pWidth = new NpgsqlParameter("@p_receiptwidth", SqlNullIfEmpty(pReceiptwidth));
            var pUseEas = new NpgsqlParameter("@p_isuseeas", SqlNullIfEmpty(pIsuseeas));
            var sql = "SELECT * FROM public.prop_common_modify(@p_loginid, @p_ownerid, @p_isusesendchar, @p_isuseeas_alarms, @p_isignoredm_cardtype, @p_receiptwidth, @p_isuseeas)";
            return Database.ExecuteSqlRawAsync(sql, new object[] { pLogin, pOwner, pSend, pEasAlarms, pDm, pWidth, pUseEas });
        }
    }

    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Unlike the other Modify methods, this one takes no owner id and puts the flag before the
        /// login id, mirroring the placeholder order in prop_eas_modify. Callers passing arguments
        /// positionally must keep that order, since both are nullable and a swap of a bool and an
        /// int would not compile silently only because their types differ.
        /// </summary>
        public int PropEasModify(bool? pIsuseeas, int? pLoginid)
        {
            var pUseEas = new NpgsqlParameter("@p_isuseeas", SqlNullIfEmpty(pIsuseeas));
            var pLogin = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var sql = "SELECT * FROM public.prop_eas_modify(@p_isuseeas, @p_loginid)";
            // The two parameters are passed directly rather than in an array. Binding is by name
            // either way.
            return Database.ExecuteSqlRaw(sql, pUseEas, pLogin);
        }

        /// <summary>
        /// Async twin of PropEasModify, with the same flag-then-login argument order.
        /// </summary>
        public Task<int> PropEasModifyAsync(bool? pIsuseeas, int? pLoginid)
        {
            var pUseEas = new NpgsqlParameter("@p_isuseeas", SqlNullIfEmpty(pIsuseeas));
            var pLogin = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var sql = "SELECT * FROM public.prop_eas_modify(@p_isuseeas, @p_loginid)";
            return Database.ExecuteSqlRawAsync(sql, pUseEas, pLogin);
        }
    }

    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Reads the rows of prop_email_get for a login id and owner id into PropEmailGet_Result,
        /// which must be mapped in the model.
        /// </summary>
        public List<PropEmailGet_Result> PropEmailGet(int? pLoginid, Guid? pOwnerid)
        {
            var loginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var owneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.prop_email_get(@p_loginid, @p_ownerid)";
            // Executes at once. Zero rows from the function produce an empty list.
            return this.Set<PropEmailGet_Result>().FromSqlRaw(sql, loginidParam, owneridParam).ToList();
        }

        /// <summary>
        /// Async twin of PropEmailGet, sharing its SQL text.
        /// </summary>
        public Task<List<PropEmailGet_Result>> PropEmailGetAsync(int? pLoginid, Guid? pOwnerid)
        {
            var loginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var owneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.prop_email_get(@p_loginid, @p_ownerid)";
            return this.Set<PropEmailGet_Result>().FromSqlRaw(sql, loginidParam, owneridParam).ToListAsync();
        }

        /// <summary>
        /// Sends ten values to prop_email_modify: login and owner ids, an enable flag, SMTP server
        /// address and port, sender address, an SSL flag, sender credentials and a subject line.
        /// Each value is bound as a parameter, so none of it is spliced into the SQL text.
        /// </summary>
        public int PropEmailModify(int? pLoginid, Guid? pOwnerid, bool? pIsuseemailsender, string pSmtpserveraddress, int? pSmtpserverport, string pSenderaddress, bool? pIsusessl, string pSenderlogin, string pSenderpassword, string pEmailsubject)
        {
            var pLogin = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwner = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var pUse = new NpgsqlParameter("@p_isuseemailsender", SqlNullIfEmpty(pIsuseemailsender));
            var pSrv = new NpgsqlParameter("@p_smtpserveraddress", SqlNullIfEmpty(pSmtpserveraddress));
            var pPort = new NpgsqlParameter("@p_smtpserverport", SqlNullIfEmpty(pSmtpserverport));
            var pSender = new NpgsqlParameter("@p_senderaddress", SqlNullIfEmpty(pSenderaddress));
            var pSsl = new NpgsqlParameter("@p_isusessl", SqlNullIfEmpty(pIsusessl));
            var pSLogin = new NpgsqlParameter("@p_senderlogin", SqlNullIfEmpty(pSenderlogin));
            var pSPass = new NpgsqlParameter("@p_senderpassword", SqlNullIfEmpty(pSenderpassword));
            var pSub = new NpgsqlParameter("@p_emailsubject", SqlNullIfEmpty(pEmailsubject));
            // The ten placeholders define the positional order for the database function. Changing
            // it requires changing PropEmailModifyAsync in step.
            var sql = "SELECT * FROM public.prop_email_modify(@p_loginid, @p_ownerid, @p_isuseemailsender, @p_smtpserveraddress, @p_smtpserverport, @p_senderaddress, @p_isusessl, @p_senderlogin, @p_senderpassword, @p_emailsubject)";
            // Returns the affected-row count. The function's own result is not read.
            return Database.ExecuteSqlRaw(sql, new object[] { pLogin, pOwner, pUse, pSrv, pPort, pSender, pSsl, pSLogin, pSPass, pSub });
        }

        /// <summary>
        /// Async twin of PropEmailModify. The parameters and SQL must stay identical to the
        /// synchronous form.
        /// </summary>
        public Task<int> PropEmailModifyAsync(int? pLoginid, Guid? pOwnerid, bool? pIsuseemailsender, string pSmtpserveraddress, int? pSmtpserverport, string pSenderaddress, bool? pIsusessl, string pSenderlogin, string pSenderpassword, string pEmailsubject)
        {
            var pLogin = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var pOwner = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var pUse = new NpgsqlParameter("@p_isuseemailsender", SqlNullIfEmpty(pIsuseemailsender));
            var pSrv = new NpgsqlParameter("@p_smtpserveraddress", SqlNullIfEmpty(pSmtpserveraddress));
            var pPort = new NpgsqlParameter("@p_smtpserverport", SqlNullIfEmpty(pSmtpserverport));
            var pSender = new NpgsqlParameter("@p_senderaddress", SqlNullIfEmpty(pSenderaddress));
            var pSsl = new NpgsqlParameter("@p_isusessl", SqlNullIfEmpty(pIsusessl));
            var pSLogin = new NpgsqlParameter("@p_senderlogin", SqlNullIfEmpty(pSenderlogin));
            var pSPass = new NpgsqlParameter("@p_senderpassword", SqlNullIfEmpty(pSenderpassword));
            var pSub = new NpgsqlParameter("@p_emailsubject", SqlNullIfEmpty(pEmailsubject));
            var sql = "SELECT * FROM public.prop_email_modify(@p_loginid, @p_ownerid, @p_isuseemailsender, @p_smtpserveraddress, @p_smtpserverport, @p_senderaddress, @p_isusessl, @p_senderlogin, @p_senderpassword, @p_emailsubject)";
            // The task is returned unawaited and must complete before the context is used again.
            return Database.ExecuteSqlRawAsync(sql, new object[] { pLogin, pOwner, pUse, pSrv, pPort, pSender, pSsl, pSLogin, pSPass, pSub });
        }
    }

    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Reads the rows of prop_face_detect_get for a login id and owner id into
        /// PropFaceDetectGet_Result, whose properties must match the returned column names.
        /// </summary>
        public List<PropFaceDetectGet_Result> PropFaceDetectGet(int? pLoginid, Guid? pOwnerid)
        {
            var loginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var owneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.prop_face_detect_get(@p_loginid, @p_ownerid)";
            // ToList buffers every row immediately and gives an empty list when nothing is
            // returned.
            return this.Set<PropFaceDetectGet_Result>().FromSqlRaw(sql, loginidParam, owneridParam).ToList();
        }

        /// <summary>
        /// Async twin of PropFaceDetectGet, with the same SQL and parameter names.
        /// </summary>
        public Task<List<PropFaceDetectGet_Result>> PropFaceDetectGetAsync(int? pLoginid, Guid? pOwnerid)
        {
            var loginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid));
            var owneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
            var sql = "SELECT * FROM public.prop_face_detect_get(@p_loginid, @p_ownerid)";
            // ToListAsync completes only after all rows are read. The caller awaits it before
            // starting another query on this context.
            return this.Set<PropFaceDetectGet_Result>().FromSqlRaw(sql, loginidParam, owneridParam).ToListAsync();
        }
    }
}
