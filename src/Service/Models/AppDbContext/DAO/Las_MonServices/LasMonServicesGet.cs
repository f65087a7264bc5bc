/*
 * Returns the rows of public.las_mon_services_get for a given owner id as LasMonServicesGet_Result
 * objects. A synchronous call and an asynchronous call share the same SQL and parameter binding.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    public List<LasMonServicesGet_Result> LasMonServicesGet(Guid? pOwnerid)
    {
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = $"SELECT * FROM public.las_mon_services_get(@p_ownerid)";

        return
            this.Set<LasMonServicesGet_Result>()
               .FromSqlRaw(sql, pOwneridParam)
               .ToList();
    }

    public async Task<List<LasMonServicesGet_Result>> LasMonServicesGetAsync(Guid? pOwnerid)
    {
        // The owner id is the only value handed to the function, so any further narrowing has to
        // happen in the database or in the caller.
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = $"SELECT * FROM public.las_mon_services_get(@p_ownerid)";

        return await this.Set<LasMonServicesGet_Result>()
           .FromSqlRaw(sql, pOwneridParam)
           .ToListAsync();
    }
}
