/*
 * Reads rows from the PostgreSQL function public.las_mon_devices_last_history_get, filtered by a
 * library id and an owner id, and maps each row onto LasMonDevicesLastHistoryGet_Result through
 * the context's entity set.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    public async Task<List<LasMonDevicesLastHistoryGet_Result>> LasMonDevicesLastHistoryGetAsync(Guid? pLibraryid, Guid? pOwnerid)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = $"SELECT * FROM public.las_mon_devices_last_history_get(@p_libraryid, @p_ownerid)";

        return await this.Set<LasMonDevicesLastHistoryGet_Result>()
           .FromSqlRaw(sql, pLibraryidParam, pOwneridParam)
           .ToListAsync();
    }
}
