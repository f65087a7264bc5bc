/*
 * Lists the rows of public.las_mon_gates_get for one owner id as LasMonGatesGet_Result objects,
 * either synchronously or asynchronously. Both methods bind the single owner parameter and run
 * identical SQL.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    public List<LasMonGatesGet_Result> LasMonGatesGet(Guid? pOwnerid)
    {
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = $"SELECT * FROM public.las_mon_gates_get(@p_ownerid)";

        // ToList runs the query immediately, so the returned list is fully loaded and no database
        // work is left for the caller.
        return
            this.Set<LasMonGatesGet_Result>()
               .FromSqlRaw(sql, pOwneridParam)
               .ToList();
    }

    public async Task<List<LasMonGatesGet_Result>> LasMonGatesGetAsync(Guid? pOwnerid)
    {
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = $"SELECT * FROM public.las_mon_gates_get(@p_ownerid)";

        return await this.Set<LasMonGatesGet_Result>()
           .FromSqlRaw(sql, pOwneridParam)
           .ToListAsync();
    }
}
