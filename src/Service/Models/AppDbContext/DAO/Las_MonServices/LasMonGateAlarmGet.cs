/*
 * Calls the PostgreSQL function public.las_mon_gate_alarm_get with an integer id and an owner id,
 * and returns its rows as LasMonGateAlarmGet_Result objects. A blocking form and an awaitable form
 * both build the same SQL.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    public List<LasMonGateAlarmGet_Result> LasMonGateAlarmGet(int? pId, Guid? pOwnerid)
    {
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        // The command text is fixed, and values reach the server only through the named
        // parameters. The placeholder names here must therefore match the ones given to
        // NpgsqlParameter.
        var sql = $"SELECT * FROM public.las_mon_gate_alarm_get(@p_id, @p_ownerid)";

        return
            this.Set<LasMonGateAlarmGet_Result>()
               .FromSqlRaw(sql, pIdParam, pOwneridParam)
               .ToList();
    }

    public async Task<List<LasMonGateAlarmGet_Result>> LasMonGateAlarmGetAsync(int? pId, Guid? pOwnerid)
    {
        var pIdParam = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = $"SELECT * FROM public.las_mon_gate_alarm_get(@p_id, @p_ownerid)";

        return await this.Set<LasMonGateAlarmGet_Result>()
           .FromSqlRaw(sql, pIdParam, pOwneridParam)
           .ToListAsync();
    }
}
