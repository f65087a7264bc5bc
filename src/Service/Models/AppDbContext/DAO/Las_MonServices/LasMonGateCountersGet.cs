/*
 * Reads counter rows from public.las_mon_gate_counters_get for one gate over a start-to-end date
 * range, and returns them as LasMonGateCountersGet_Result objects. The synchronous and
 * asynchronous methods bind identical parameters and send identical SQL, so they must be changed
 * together.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    public List<LasMonGateCountersGet_Result> LasMonGateCountersGet(Guid? pGateid, DateTime? pStartdate, DateTime? pEnddate)
    {
        var pGateidParam = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var pStartdateParam = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate, null));
        var pEnddateParam = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate, null));

        // The placeholder order follows the function's argument list: gate id, then start date,
        // then end date. Swapping placeholders here would pass dates into the wrong arguments.
        var sql = $"SELECT * FROM public.las_mon_gate_counters_get(@p_gateid, @p_startdate, @p_enddate)";

        // FromSqlRaw needs LasMonGateCountersGet_Result to be part of the context's model. The
        // function's column names must also match that type's mapped properties.
        return
            this.Set<LasMonGateCountersGet_Result>()
               .FromSqlRaw(sql, pGateidParam, pStartdateParam, pEnddateParam)
               .ToList();
    }

    public async Task<List<LasMonGateCountersGet_Result>> LasMonGateCountersGetAsync(Guid? pGateid, DateTime? pStartdate, DateTime? pEnddate)
    {
        var pGateidParam = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var pStartdateParam = new NpgsqlParameter("@p_startdate", SqlNullIfEmpty(pStartdate, null));
        var pEnddateParam = new NpgsqlParameter("@p_enddate", SqlNullIfEmpty(pEnddate, null));

        var sql = $"SELECT * FROM public.las_mon_gate_counters_get(@p_gateid, @p_startdate, @p_enddate)";

        return await this.Set<LasMonGateCountersGet_Result>()
           .FromSqlRaw(sql, pGateidParam, pStartdateParam, pEnddateParam)
           .ToListAsync();
    }
}
