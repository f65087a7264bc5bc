/*
 * Returns the rows of public.las_mon_gate_data_get for one gate and one selected date as
 * LasMonGateDataGet_Result objects. A synchronous and an asynchronous entry point bind the same
 * two parameters.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    public List<LasMonGateDataGet_Result> LasMonGateDataGet(Guid? pGateid, DateTime? pSelecteddate)
    {
        var pGateidParam = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var pSelecteddateParam = new NpgsqlParameter("@p_selecteddate", SqlNullIfEmpty(pSelecteddate, null));

        // Every property mapped on LasMonGateDataGet_Result must appear among the columns this
        // SELECT * returns. Renaming a column in the database function therefore breaks this read.
        var sql = $"SELECT * FROM public.las_mon_gate_data_get(@p_gateid, @p_selecteddate)";

        return
            this.Set<LasMonGateDataGet_Result>()
               .FromSqlRaw(sql, pGateidParam, pSelecteddateParam)
               .ToList();
    }

    public async Task<List<LasMonGateDataGet_Result>> LasMonGateDataGetAsync(Guid? pGateid, DateTime? pSelecteddate)
    {
        var pGateidParam = new NpgsqlParameter("@p_gateid", SqlNullIfEmpty(pGateid, null));
        var pSelecteddateParam = new NpgsqlParameter("@p_selecteddate", SqlNullIfEmpty(pSelecteddate, null));

        var sql = $"SELECT * FROM public.las_mon_gate_data_get(@p_gateid, @p_selecteddate)";

        return await this.Set<LasMonGateDataGet_Result>()
           .FromSqlRaw(sql, pGateidParam, pSelecteddateParam)
           .ToListAsync();
    }
}
