/*
 * Sends a gate's settings to the PostgreSQL function public.las_mon_gate_modify: its id, name,
 * address, port, type ids and library, plus the attached counter's name, address and port. Unlike
 * the read methods, both variants run the statement through Database.ExecuteSqlRaw. No rows are
 * mapped to objects, and the caller receives only the integer count the provider reports. The ten
 * parameters are built in the same order as the function's arguments in the SQL text.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Each argument, including the four plain strings, is wrapped by SqlNullIfEmpty before
    /// binding. The value the function receives is whatever that helper yields, not necessarily the
    /// raw argument.
    /// </summary>
    public int LasMonGateModify(Guid? pId, string pName, string pIp, int? pPort, int? pTypeid, int? pCfgtypeid, Guid? pLibraryid, string pCountername, string pCounterip, int? pCounterport)
    {
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var pIpParam = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp, null));
        var pPortParam = new NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort, null));
        var pTypeidParam = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
        var pCfgtypeidParam = new NpgsqlParameter("@p_cfgtypeid", SqlNullIfEmpty(pCfgtypeid, null));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pCounternameParam = new NpgsqlParameter("@p_countername", SqlNullIfEmpty(pCountername, null));
        var pCounteripParam = new NpgsqlParameter("@p_counterip", SqlNullIfEmpty(pCounterip, null));
        var pCounterportParam = new NpgsqlParameter("@p_counterport", SqlNullIfEmpty(pCounterport, null));

        // Although the text is a SELECT, its result set is not read into entities. Switching to
        // FromSqlRaw would require a mapped result type.
        var sql = $"SELECT * FROM public.las_mon_gate_modify(@p_id, @p_name, @p_ip, @p_port, @p_typeid, @p_cfgtypeid, @p_libraryid, @p_countername, @p_counterip, @p_counterport)";

        // The returned int comes from ExecuteSqlRaw and reflects the provider's affected-row
        // count. It is not any id or status value the function itself returns.
        return
            Database.ExecuteSqlRaw(sql, pIdParam, pNameParam, pIpParam, pPortParam, pTypeidParam, pCfgtypeidParam, pLibraryidParam, pCounternameParam, pCounteripParam, pCounterportParam);
    }

    public async Task<int> LasMonGateModifyAsync(Guid? pId, string pName, string pIp, int? pPort, int? pTypeid, int? pCfgtypeid, Guid? pLibraryid, string pCountername, string pCounterip, int? pCounterport)
    {
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
        var pIpParam = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp, null));
        var pPortParam = new NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort, null));
        var pTypeidParam = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
        var pCfgtypeidParam = new NpgsqlParameter("@p_cfgtypeid", SqlNullIfEmpty(pCfgtypeid, null));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pCounternameParam = new NpgsqlParameter("@p_countername", SqlNullIfEmpty(pCountername, null));
        var pCounteripParam = new NpgsqlParameter("@p_counterip", SqlNullIfEmpty(pCounterip, null));
        var pCounterportParam = new NpgsqlParameter("@p_counterport", SqlNullIfEmpty(pCounterport, null));

        var sql = $"SELECT * FROM public.las_mon_gate_modify(@p_id, @p_name, @p_ip, @p_port, @p_typeid, @p_cfgtypeid, @p_libraryid, @p_countername, @p_counterip, @p_counterport)";

        // This is the awaitable twin of the synchronous call. It takes no cancellation token and
        // must keep the same parameter order and SQL text.
        return await Database.ExecuteSqlRawAsync(sql, pIdParam, pNameParam, pIpParam, pPortParam, pTypeidParam, pCfgtypeidParam, pLibraryidParam, pCounternameParam, pCounteripParam, pCounterportParam);
    }
}
