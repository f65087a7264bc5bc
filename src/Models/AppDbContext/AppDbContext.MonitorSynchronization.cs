/*
 * Exposes PostgreSQL functions in the public schema as typed C# methods on the EF Core context,
 * most of them as a synchronous and asynchronous pair. Each method passes every argument through
 * SqlNullIfEmpty and wraps the result in a named NpgsqlParameter. It then runs a constant SELECT *
 * FROM function(...) statement through Database.ExecuteSqlRaw or ExecuteSqlRawAsync. No rows the
 * functions return are read, so callers get only the integer EF Core reports for the command. The
 * methods share no state except the context and its connection, and nothing here orders calls
 * among them, so any sequencing such as clearing before adding is left to callers.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Calls monitor_gate_alarms_clear with an internal GUID and a start id, both nullable. Both
    /// parameters are always built and sent, so the function always receives two arguments. The int
    /// returned is what ExecuteSqlRaw reports for the statement, not a value computed by the
    /// function.
    /// </summary>
    public int MonitorGateAlarmsClear(
        Guid? pInternalguid,
        long? pStartid)
    {
        // Every value in this file goes through SqlNullIfEmpty with null as the second argument
        // before it is wrapped. The parameter name must match the @p_internalguid placeholder in
        // the command text exactly, or execution fails.
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        // pStartid is a long?, so a set value reaches Npgsql as a 64-bit integer. PostgreSQL picks
        // a function overload by argument types, so changing this C# type can change which
        // signature is matched.
        var p_startid = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid, null));

        // The command text is constant and holds only placeholders, so caller data never becomes
        // part of the SQL string. The placeholder order is the positional order in which the
        // function receives its arguments.
        const string commandText = "SELECT * FROM public.monitor_gate_alarms_clear(@p_internalguid, @p_startid)";

        // The collection expression fills the params object[] argument. Because its elements are
        // DbParameter instances, EF Core uses them as given instead of generating its own
        // parameter names.
        return Database.ExecuteSqlRaw(commandText, [p_internalguid, p_startid]);
    }

    /// <summary>
    /// Makes the same call as MonitorGateAlarmsClear but returns the ExecuteSqlRawAsync task
    /// without awaiting it, so the parameters are built before the method returns. As with any EF
    /// Core context, no other operation may start on this instance until the task completes.
    /// </summary>
    public Task<int> MonitorGateAlarmsClearAsync(
        Guid? pInternalguid,
        long? pStartid)
    {
        // Parameter construction repeats the synchronous method line for line. A change to a name
        // or type must be made in both methods to keep the two calls identical.
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_startid = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid, null));

        const string commandText = "SELECT * FROM public.monitor_gate_alarms_clear(@p_internalguid, @p_startid)";

        // No cancellation token is passed, so the command runs until the database answers or the
        // command timeout stops it.
        return Database.ExecuteSqlRawAsync(commandText, [p_internalguid, p_startid]);
    }

    /// <summary>
    /// Sends one counter record to monitor_gate_counters_add: an id, a gate GUID, a timestamp and
    /// two integer values, keyed by the internal GUID. All six arguments are nullable, and each one
    /// is forwarded whether or not it holds a value.
    /// </summary>
    public int MonitorGateCountersAdd(
        Guid? pInternalguid,
        long? pId,
        Guid? pGateid,
        DateTime? pDatevalue,
        int? pValuein,
        int? pValueout)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        // pId is a long? here, as in the other gate methods, so a set id is sent as a 64-bit
        // integer.
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var p_datevalue = new NpgsqlParameter("@p_datevalue", SqlNullIfEmpty(pDatevalue, null));
        // pValuein and pValueout are int?, so a set value arrives as a 32-bit integer. A caller
        // holding a long must narrow it before calling.
        var p_valuein = new NpgsqlParameter("@p_valuein", SqlNullIfEmpty(pValuein, null));
        var p_valueout = new NpgsqlParameter("@p_valueout", SqlNullIfEmpty(pValueout, null));

        // Argument order follows the function's positional list: internal GUID, id, gate id, date,
        // in value, out value.
        const string commandText = "SELECT * FROM public.monitor_gate_counters_add(@p_internalguid, @p_id, @p_gateid, @p_datevalue, @p_valuein, @p_valueout)";

        return Database.ExecuteSqlRaw(commandText, [p_internalguid, p_id, p_gateid, p_datevalue, p_valuein, p_valueout]);
    }

    /// <summary>
    /// Asynchronous twin of MonitorGateCountersAdd with the same six arguments and command text.
    /// The task it returns must finish before the context is used again.
    /// </summary>
    public Task<int> MonitorGateCountersAddAsync(
        Guid? pInternalguid,
        long? pId,
        Guid? pGateid,
        DateTime? pDatevalue,
        int? pValuein,
        int? pValueout)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var p_datevalue = new NpgsqlParameter("@p_datevalue", SqlNullIfEmpty(pDatevalue, null));
        var p_valuein = new NpgsqlParameter("@p_valuein", SqlNullIfEmpty(pValuein, null));
        var p_valueout = new NpgsqlParameter("@p_valueout", SqlNullIfEmpty(pValueout, null));

        const string commandText = "SELECT * FROM public.monitor_gate_counters_add(@p_internalguid, @p_id, @p_gateid, @p_datevalue, @p_valuein, @p_valueout)";

        // The task comes straight from EF Core, so exceptions from the database surface only when
        // the caller awaits it.
        return Database.ExecuteSqlRawAsync(commandText, [p_internalguid, p_id, p_gateid, p_datevalue, p_valuein, p_valueout]);
    }

    /// <summary>
    /// Has the same shape as MonitorGateAlarmsClear, a GUID and a long start id, but targets
    /// monitor_gate_counters_clear. The two methods differ only in the function name inside the
    /// command text.
    /// </summary>
    public int MonitorGateCountersClear(
        Guid? pInternalguid,
        long? pStartid)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_startid = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid, null));

        // Only the function name distinguishes this statement from the other clear calls. Copying
        // one clear method to make another requires editing this string in both the sync and async
        // versions.
        const string commandText = "SELECT * FROM public.monitor_gate_counters_clear(@p_internalguid, @p_startid)";

        return Database.ExecuteSqlRaw(commandText, [p_internalguid, p_startid]);
    }

    /// <summary>
    /// Asynchronous twin of MonitorGateCountersClear. It builds the same two parameters and returns
    /// the EF Core task without awaiting it.
    /// </summary>
    public Task<int> MonitorGateCountersClearAsync(
        Guid? pInternalguid,
        long? pStartid)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_startid = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid, null));

        const string commandText = "SELECT * FROM public.monitor_gate_counters_clear(@p_internalguid, @p_startid)";

        return Database.ExecuteSqlRawAsync(commandText, [p_internalguid, p_startid]);
    }

    /// <summary>
    /// Forwards one gate event, keyed by the internal GUID: an id, a gate GUID, a timestamp, an
    /// event id, a free-text comment and a count. pComment is the only reference-type argument, so
    /// it is the only one that can be null without being a Nullable value.
    /// </summary>
    public int MonitorGateEventAdd(
        Guid? pInternalguid,
        long? pId,
        Guid? pGateid,
        DateTime? pDatevalue,
        int? pEventid,
        string pComment,
        int? pCount)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var p_datevalue = new NpgsqlParameter("@p_datevalue", SqlNullIfEmpty(pDatevalue, null));
        var p_eventid = new NpgsqlParameter("@p_eventid", SqlNullIfEmpty(pEventid, null));
        // The comment travels as a parameter value, not as SQL text, so quotes or other SQL
        // characters in it need no escaping.
        var p_comment = new NpgsqlParameter("@p_comment", SqlNullIfEmpty(pComment, null));
        var p_count = new NpgsqlParameter("@p_count", SqlNullIfEmpty(pCount, null));

        // Seven placeholders, in the order the function declares its arguments. Adding an argument
        // means updating this string, the parameter array and the method signature together.
        const string commandText = "SELECT * FROM public.monitor_gate_event_add(@p_internalguid, @p_id, @p_gateid, @p_datevalue, @p_eventid, @p_comment, @p_count)";

        return Database.ExecuteSqlRaw(commandText, [p_internalguid, p_id, p_gateid, p_datevalue, p_eventid, p_comment, p_count]);
    }

    /// <summary>
    /// Asynchronous twin of MonitorGateEventAdd with identical parameters and command text.
    /// </summary>
    public Task<int> MonitorGateEventAddAsync(
        Guid? pInternalguid,
        long? pId,
        Guid? pGateid,
        DateTime? pDatevalue,
        int? pEventid,
        string pComment,
        int? pCount)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_gateid = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var p_datevalue = new NpgsqlParameter("@p_datevalue", SqlNullIfEmpty(pDatevalue, null));
        var p_eventid = new NpgsqlParameter("@p_eventid", SqlNullIfEmpty(pEventid, null));
        var p_comment = new NpgsqlParameter("@p_comment", SqlNullIfEmpty(pComment, null));
        var p_count = new NpgsqlParameter("@p_count", SqlNullIfEmpty(pCount, null));

        const string commandText = "SELECT * FROM public.monitor_gate_event_add(@p_internalguid, @p_id, @p_gateid, @p_datevalue, @p_eventid, @p_comment, @p_count)";

        return Database.ExecuteSqlRawAsync(commandText, [p_internalguid, p_id, p_gateid, p_datevalue, p_eventid, p_comment, p_count]);
    }

    /// <summary>
    /// Clears gate events through monitor_gate_events_clear, using the same GUID and long start-id
    /// pair as the other clear methods.
    /// </summary>
    public int MonitorGateEventsClear(
        Guid? pInternalguid,
        long? pStartid)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_startid = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid, null));

        // Same two-argument form as the alarm and counter clear statements.
        const string commandText = "SELECT * FROM public.monitor_gate_events_clear(@p_internalguid, @p_startid)";

        return Database.ExecuteSqlRaw(commandText, [p_internalguid, p_startid]);
    }

    /// <summary>
    /// Asynchronous twin of MonitorGateEventsClear. Its task must complete before the context runs
    /// another command.
    /// </summary>
    public Task<int> MonitorGateEventsClearAsync(
        Guid? pInternalguid,
        long? pStartid)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_startid = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid, null));

        const string commandText = "SELECT * FROM public.monitor_gate_events_clear(@p_internalguid, @p_startid)";

        return Database.ExecuteSqlRawAsync(commandText, [p_internalguid, p_startid]);
    }

    /// <summary>
    /// Unlike the gate methods, the first argument is a snapshot GUID rather than an internal GUID.
    /// It is followed by an int firm id, a payment date and two strings, passed to
    /// monitor_internal_add_by_snap_shot in that order.
    /// </summary>
    public int MonitorInternalAddBySnapShot(
        Guid? pGuidSnapshot,
        int? pFirmid,
        DateTime? pPaymentdate,
        string pCustomname,
        string pComment)
    {
        // This parameter is named @p_guid_snapshot, with an inner underscore the other names lack.
        // It must stay identical to its placeholder in the command text.
        var p_guid_snapshot = new NpgsqlParameter("@p_guid_snapshot", SqlNullIfEmpty(pGuidSnapshot, null));
        var p_firmid = new NpgsqlParameter("@p_firmid", SqlNullIfEmpty(pFirmid, null));
        var p_paymentdate = new NpgsqlParameter("@p_paymentdate", SqlNullIfEmpty(pPaymentdate, null));
        var p_customname = new NpgsqlParameter("@p_customname", SqlNullIfEmpty(pCustomname, null));
        var p_comment = new NpgsqlParameter("@p_comment", SqlNullIfEmpty(pComment, null));

        // The function name spells snap_shot with an underscore, unlike
        // monitor_internals_snapshot_add below. Each name must match the database function
        // exactly.
        const string commandText = "SELECT * FROM public.monitor_internal_add_by_snap_shot(@p_guid_snapshot, @p_firmid, @p_paymentdate, @p_customname, @p_comment)";

        return Database.ExecuteSqlRaw(commandText, [p_guid_snapshot, p_firmid, p_paymentdate, p_customname, p_comment]);
    }

    /// <summary>
    /// Asynchronous twin of MonitorInternalAddBySnapShot with the same five arguments.
    /// </summary>
    public Task<int> MonitorInternalAddBySnapShotAsync(
        Guid? pGuidSnapshot,
        int? pFirmid,
        DateTime? pPaymentdate,
        string pCustomname,
        string pComment)
    {
        var p_guid_snapshot = new NpgsqlParameter("@p_guid_snapshot", SqlNullIfEmpty(pGuidSnapshot, null));
        var p_firmid = new NpgsqlParameter("@p_firmid", SqlNullIfEmpty(pFirmid, null));
        var p_paymentdate = new NpgsqlParameter("@p_paymentdate", SqlNullIfEmpty(pPaymentdate, null));
        var p_customname = new NpgsqlParameter("@p_customname", SqlNullIfEmpty(pCustomname, null));
        var p_comment = new NpgsqlParameter("@p_comment", SqlNullIfEmpty(pComment, null));

        const string commandText = "SELECT * FROM public.monitor_internal_add_by_snap_shot(@p_guid_snapshot, @p_firmid, @p_paymentdate, @p_customname, @p_comment)";

        return Database.ExecuteSqlRawAsync(commandText, [p_guid_snapshot, p_firmid, p_paymentdate, p_customname, p_comment]);
    }

    /// <summary>
    /// Sends a GUID, a comment, a payment date, an int? named pPaymentdemomode and an IP string to
    /// monitor_internals_snapshot_add. The GUID here is named pGuid and is placed first, with no
    /// separate internal GUID.
    /// </summary>
    public int MonitorInternalsSnapshotAdd(
        Guid? pGuid,
        string pComment,
        DateTime? pPaymentdate,
        int? pPaymentdemomode,
        string pIp)
    {
        var p_guid = new NpgsqlParameter("@p_guid", SqlNullIfEmpty(pGuid, null));
        var p_comment = new NpgsqlParameter("@p_comment", SqlNullIfEmpty(pComment, null));
        var p_paymentdate = new NpgsqlParameter("@p_paymentdate", SqlNullIfEmpty(pPaymentdate, null));
        var p_paymentdemomode = new NpgsqlParameter("@p_paymentdemomode", SqlNullIfEmpty(pPaymentdemomode, null));
        // The IP is a .NET string, so Npgsql sends it as text rather than as a PostgreSQL inet
        // value.
        var p_ip = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp, null));

        // The comment comes second here, before the date, unlike MonitorInternalAddBySnapShot
        // where it is last. Positional order differs between these similar functions.
        const string commandText = "SELECT * FROM public.monitor_internals_snapshot_add(@p_guid, @p_comment, @p_paymentdate, @p_paymentdemomode, @p_ip)";

        return Database.ExecuteSqlRaw(commandText, [p_guid, p_comment, p_paymentdate, p_paymentdemomode, p_ip]);
    }

    /// <summary>
    /// Asynchronous twin of MonitorInternalsSnapshotAdd.
    /// </summary>
    public Task<int> MonitorInternalsSnapshotAddAsync(
        Guid? pGuid,
        string pComment,
        DateTime? pPaymentdate,
        int? pPaymentdemomode,
        string pIp)
    {
        var p_guid = new NpgsqlParameter("@p_guid", SqlNullIfEmpty(pGuid, null));
        var p_comment = new NpgsqlParameter("@p_comment", SqlNullIfEmpty(pComment, null));
        var p_paymentdate = new NpgsqlParameter("@p_paymentdate", SqlNullIfEmpty(pPaymentdate, null));
        var p_paymentdemomode = new NpgsqlParameter("@p_paymentdemomode", SqlNullIfEmpty(pPaymentdemomode, null));
        var p_ip = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp, null));

        const string commandText = "SELECT * FROM public.monitor_internals_snapshot_add(@p_guid, @p_comment, @p_paymentdate, @p_paymentdemomode, @p_ip)";

        return Database.ExecuteSqlRawAsync(commandText, [p_guid, p_comment, p_paymentdate, p_paymentdemomode, p_ip]);
    }

    /// <summary>
    /// The widest call in this file: ten arguments, made up of three GUIDs, six strings and one
    /// int?. Swapping two same-typed arguments at a call site, such as phone and address, still
    /// compiles and sends data to the wrong function argument, so named arguments at call sites
    /// guard against that.
    /// </summary>
    public int MonitorLibraryAdd(
        Guid? pInternalguid,
        Guid? pLibraryid,
        Guid? pOwnerid,
        string pName,
        string pFullname,
        string pManager,
        string pPhone,
        string pAddress,
        int? pTagservicecount,
        string pTagservicecounthash)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var p_fullname = new NpgsqlParameter("@p_fullname", SqlNullIfEmpty(pFullname, null));
        var p_manager = new NpgsqlParameter("@p_manager", SqlNullIfEmpty(pManager, null));
        var p_phone = new NpgsqlParameter("@p_phone", SqlNullIfEmpty(pPhone, null));
        var p_address = new NpgsqlParameter("@p_address", SqlNullIfEmpty(pAddress, null));
        // pTagservicecount and pTagservicecounthash are forwarded as given. This method neither
        // computes nor checks the hash against the count.
        var p_tagservicecount = new NpgsqlParameter("@p_tagservicecount", SqlNullIfEmpty(pTagservicecount, null));
        var p_tagservicecounthash = new NpgsqlParameter("@p_tagservicecounthash", SqlNullIfEmpty(pTagservicecounthash, null));

        // Ten placeholders in function order: internal GUID, library id, owner id, name, full
        // name, manager, phone, address, tag service count, tag service count hash.
        const string commandText = "SELECT * FROM public.monitor_library_add(@p_internalguid, @p_libraryid, @p_ownerid, @p_name, @p_fullname, @p_manager, @p_phone, @p_address, @p_tagservicecount, @p_tagservicecounthash)";

        return Database.ExecuteSqlRaw(commandText, [p_internalguid, p_libraryid, p_ownerid, p_name, p_fullname, p_manager, p_phone, p_address, p_tagservicecount, p_tagservicecounthash]);
    }

    /// <summary>
    /// Asynchronous twin of MonitorLibraryAdd. Both versions must keep the same ten placeholders
    /// and parameter order.
    /// </summary>
    public Task<int> MonitorLibraryAddAsync(
        Guid? pInternalguid,
        Guid? pLibraryid,
        Guid? pOwnerid,
        string pName,
        string pFullname,
        string pManager,
        string pPhone,
        string pAddress,
        int? pTagservicecount,
        string pTagservicecounthash)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var p_ownerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var p_fullname = new NpgsqlParameter("@p_fullname", SqlNullIfEmpty(pFullname, null));
        var p_manager = new NpgsqlParameter("@p_manager", SqlNullIfEmpty(pManager, null));
        var p_phone = new NpgsqlParameter("@p_phone", SqlNullIfEmpty(pPhone, null));
        var p_address = new NpgsqlParameter("@p_address", SqlNullIfEmpty(pAddress, null));
        var p_tagservicecount = new NpgsqlParameter("@p_tagservicecount", SqlNullIfEmpty(pTagservicecount, null));
        var p_tagservicecounthash = new NpgsqlParameter("@p_tagservicecounthash", SqlNullIfEmpty(pTagservicecounthash, null));

        const string commandText = "SELECT * FROM public.monitor_library_add(@p_internalguid, @p_libraryid, @p_ownerid, @p_name, @p_fullname, @p_manager, @p_phone, @p_address, @p_tagservicecount, @p_tagservicecounthash)";

        return Database.ExecuteSqlRawAsync(commandText, [p_internalguid, p_libraryid, p_ownerid, p_name, p_fullname, p_manager, p_phone, p_address, p_tagservicecount, p_tagservicecounthash]);
    }

    /// <summary>
    /// Here pId is a Guid?, not the long? of the gate methods, and pVersion is an int?. The owner
    /// function therefore receives a uuid id and an integer version.
    /// </summary>
    public int MonitorOwnerAdd(
        Guid? pInternalguid,
        Guid? pId,
        string pNameoriginal,
        int? pVersion)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_nameoriginal = new NpgsqlParameter("@p_nameoriginal", SqlNullIfEmpty(pNameoriginal, null));
        var p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty(pVersion, null));

        // Four positional arguments: internal GUID, id, original name, version.
        const string commandText = "SELECT * FROM public.monitor_owner_add(@p_internalguid, @p_id, @p_nameoriginal, @p_version)";

        return Database.ExecuteSqlRaw(commandText, [p_internalguid, p_id, p_nameoriginal, p_version]);
    }

    /// <summary>
    /// Asynchronous twin of MonitorOwnerAdd.
    /// </summary>
    public Task<int> MonitorOwnerAddAsync(
        Guid? pInternalguid,
        Guid? pId,
        string pNameoriginal,
        int? pVersion)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_nameoriginal = new NpgsqlParameter("@p_nameoriginal", SqlNullIfEmpty(pNameoriginal, null));
        var p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty(pVersion, null));

        const string commandText = "SELECT * FROM public.monitor_owner_add(@p_internalguid, @p_id, @p_nameoriginal, @p_version)";

        return Database.ExecuteSqlRawAsync(commandText, [p_internalguid, p_id, p_nameoriginal, p_version]);
    }

    /// <summary>
    /// Here pId is an int? and pVersion is a string, whereas MonitorOwnerAdd takes a Guid? id and
    /// an int? version. Despite their similar parameter names, the two methods send different
    /// PostgreSQL types.
    /// </summary>
    public int MonitorServiceSnapshotAdd(
        Guid? pInternalguid,
        int? pId,
        int? pTypeid,
        string pVersion)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_typeid = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
        // A string version is sent as text, so no numeric comparison of versions happens in this
        // method.
        var p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty(pVersion, null));

        const string commandText = "SELECT * FROM public.monitor_service_snapshot_add(@p_internalguid, @p_id, @p_typeid, @p_version)";

        return Database.ExecuteSqlRaw(commandText, [p_internalguid, p_id, p_typeid, p_version]);
    }

    /// <summary>
    /// Asynchronous twin of MonitorServiceSnapshotAdd.
    /// </summary>
    public Task<int> MonitorServiceSnapshotAddAsync(
        Guid? pInternalguid,
        int? pId,
        int? pTypeid,
        string pVersion)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_typeid = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
        var p_version = new NpgsqlParameter("@p_version", SqlNullIfEmpty(pVersion, null));

        const string commandText = "SELECT * FROM public.monitor_service_snapshot_add(@p_internalguid, @p_id, @p_typeid, @p_version)";

        return Database.ExecuteSqlRawAsync(commandText, [p_internalguid, p_id, p_typeid, p_version]);
    }

    /// <summary>
    /// Takes no internal GUID. The station is tied to a library GUID passed first, followed by its
    /// own GUID, a name, a station type id, the pSn string and a creation date.
    /// </summary>
    public int MonitorStationAdd(
        Guid? pLibraryid,
        Guid? pId,
        string pName,
        int? pStationtypeid,
        string pSn,
        DateTime? pDatecreated)
    {
        // Because the library GUID comes first here, its position differs from MonitorLibraryAdd,
        // where the library id is second.
        var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var p_stationtypeid = new NpgsqlParameter("@p_stationtypeid", SqlNullIfEmpty(pStationtypeid, null));
        var p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
        var p_datecreated = new NpgsqlParameter("@p_datecreated", SqlNullIfEmpty(pDatecreated, null));

        // Six placeholders in the order library id, id, name, station type id, pSn, creation date.
        const string commandText = "SELECT * FROM public.monitor_station_add(@p_libraryid, @p_id, @p_name, @p_stationtypeid, @p_sn, @p_datecreated)";

        return Database.ExecuteSqlRaw(commandText, [p_libraryid, p_id, p_name, p_stationtypeid, p_sn, p_datecreated]);
    }

    /// <summary>
    /// Asynchronous twin of MonitorStationAdd with identical parameters.
    /// </summary>
    public Task<int> MonitorStationAddAsync(
        Guid? pLibraryid,
        Guid? pId,
        string pName,
        int? pStationtypeid,
        string pSn,
        DateTime? pDatecreated)
    {
        var p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var p_stationtypeid = new NpgsqlParameter("@p_stationtypeid", SqlNullIfEmpty(pStationtypeid, null));
        var p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn, null));
        var p_datecreated = new NpgsqlParameter("@p_datecreated", SqlNullIfEmpty(pDatecreated, null));

        const string commandText = "SELECT * FROM public.monitor_station_add(@p_libraryid, @p_id, @p_name, @p_stationtypeid, @p_sn, @p_datecreated)";

        return Database.ExecuteSqlRawAsync(commandText, [p_libraryid, p_id, p_name, p_stationtypeid, p_sn, p_datecreated]);
    }

    /// <summary>
    /// Forwards one station event with nine arguments: the internal GUID, a long id, the station
    /// GUID, the event time, an event id, a message, a count, a user code string and an int? pair
    /// id.
    /// </summary>
    public int MonitorStationEventAdd(
        Guid? pInternalguid,
        long? pId,
        Guid? pStationid,
        DateTime? pDateevent,
        int? pEventid,
        string pMessage,
        int? pCount,
        string pUsercode,
        int? pPairid)
    {
        var p_internalguid = new NpgsqlParameter("@p_internalguid", SqlNullIfEmpty(pInternalguid, null));
        var p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var p_stationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
        var p_dateevent = new NpgsqlParameter("@p_dateevent", SqlNullIfEmpty(pDateevent, null));
        var p_eventid = new NpgsqlParameter("@p_eventid", SqlNullIfEmpty(pEventid, null));
        var p_message = new NpgsqlParameter("@p_message", SqlNullIfEmpty(pMessage, null));
        var p_count = new NpgsqlParameter("@p_count", SqlNullIfEmpty(pCount, null));
        var p_usercode = new NpgsqlParameter("@p_usercode", SqlNullIfEmpty(pUsercode, null));
        // pPairid is an int?, so a set value is sent as a 32-bit integer, while the event id above
        // it is a long.
        var p_pairid = new NpgsqlParameter("@p_pairid", SqlNullIfEmpty(pPairid, null));

        // Nine placeholders, the most of any event call here. Their order must match both the
        // function's signature and the parameter array below.
        const string commandText = "SELECT * FROM public.monitor_station_event_add(@p_internalguid, @p_id, @p_stationid, @p_dateevent, @p_eventid, @p_message, @p_count, @p_usercode, @p_pairid)";

        // Runs synchronously and blocks the calling thread until PostgreSQL answers or the command
        // timeout elapses.
        return Database.ExecuteSqlRaw(commandText, [p_internalguid, p_id, p_stationid, p_dateevent, p_eventid, p_message, p_count, p_usercode, p_pairid]);
    }
}
