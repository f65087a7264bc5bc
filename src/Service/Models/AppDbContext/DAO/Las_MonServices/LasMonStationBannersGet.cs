/*
 * Lists station banners for one owner by reading public.las_mon_station_banners_get into
 * LasMonStationBannersGet_Result objects. Either a synchronous or an asynchronous method can be
 * used, and both bind the same owner parameter.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    public List<LasMonStationBannersGet_Result> LasMonStationBannersGet(Guid? pOwnerid)
    {
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = $"SELECT * FROM public.las_mon_station_banners_get(@p_ownerid)";

        // Each call runs a fresh query and no results are kept between calls, so repeated calls
        // reach the database every time.
        return
            this.Set<LasMonStationBannersGet_Result>()
               .FromSqlRaw(sql, pOwneridParam)
               .ToList();
    }

    public async Task<List<LasMonStationBannersGet_Result>> LasMonStationBannersGetAsync(Guid? pOwnerid)
    {
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

        var sql = $"SELECT * FROM public.las_mon_station_banners_get(@p_ownerid)";

        return await this.Set<LasMonStationBannersGet_Result>()
           .FromSqlRaw(sql, pOwneridParam)
           .ToListAsync();
    }
}
