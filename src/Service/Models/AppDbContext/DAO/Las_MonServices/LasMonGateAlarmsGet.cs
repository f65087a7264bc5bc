/*
 * Fetches rows from public.las_mon_gate_alarms_get for one gate between a start date and an end
 * date, and returns them as LasMonGateAlarmsGet_Result objects. The synchronous and asynchronous
 * methods differ only in how the query is executed, so any change to the parameter list or the SQL
 * must be made in both.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    public List<LasMonGateAlarmsGet_Result> LasMonGateAlarmsGet(Guid? pGateid, DateTime? pStartdate, DateTime? pEnddate)
    {
        var pGateidParam = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var pStartdateParam = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate, null));
        // Both date bounds are passed as given, and the database function decides how to treat
        // them.
        var pEnddateParam = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate, null));

        var sql = $"SELECT * FROM public.las_mon_gate_alarms_get(@p_gateid, @p_startdate, @p_enddate)";

        return
            this.Set<LasMonGateAlarmsGet_Result>()
               .FromSqlRaw(sql, pGateidParam, pStartdateParam, pEnddateParam)
               .ToList();
    }

    public async Task<List<LasMonGateAlarmsGet_Result>> LasMonGateAlarmsGetAsync(Guid? pGateid, DateTime? pStartdate, DateTime? pEnddate)
    {
        var pGateidParam = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var pStartdateParam = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate, null));
        var pEnddateParam = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate, null));

        var sql = $"SELECT * FROM public.las_mon_gate_alarms_get(@p_gateid, @p_startdate, @p_enddate)";

        // ToListAsync is called without a cancellation token, so callers cannot cancel the query
        // through this method.
        return await this.Set<LasMonGateAlarmsGet_Result>()
           .FromSqlRaw(sql, pGateidParam, pStartdateParam, pEnddateParam)
           .ToListAsync();
    }
}
