/*
 * Reads every row returned by the parameterless PostgreSQL function public.las_mon_gates_types_get
 * into LasMonGatesTypesGet_Result objects. There is a blocking and an awaitable variant.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    public List<LasMonGatesTypesGet_Result> LasMonGatesTypesGet()
    {
        // No parameters are bound, so FromSqlRaw receives only the command text.
        var sql = $"SELECT * FROM public.las_mon_gates_types_get()";

        return
            this.Set<LasMonGatesTypesGet_Result>()
               .FromSqlRaw(sql)
               .ToList();
    }

    public async Task<List<LasMonGatesTypesGet_Result>> LasMonGatesTypesGetAsync()
    {
        var sql = $"SELECT * FROM public.las_mon_gates_types_get()";

        return await this.Set<LasMonGatesTypesGet_Result>()
           .FromSqlRaw(sql)
           .ToListAsync();
    }
}
