/*
 * Sends a banner id, a station id, an owner id and a boolean operation flag to
 * public.las_mon_station_banner_task_add_modify. It returns the integer count reported by
 * ExecuteSqlRaw, and any rows the function yields are not read. A synchronous and an asynchronous
 * method share the same SQL.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// pOpid is a nullable bool here, whereas the banner add/modify method takes an int operation
    /// id. The two values are not interchangeable.
    /// </summary>
    public int LasMonStationBannerTaskAddModify(int? pBannerid, Guid? pStationid, Guid? pOwnerid, bool? pOpid)
    {
        var pBanneridParam = new NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
        var pStationidParam = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));

        var sql = $"SELECT * FROM public.las_mon_station_banner_task_add_modify(@p_bannerid, @p_stationid, @p_ownerid, @p_opid)";

        return
            Database.ExecuteSqlRaw(sql, pBanneridParam, pStationidParam, pOwneridParam, pOpidParam);
    }

    public async Task<int> LasMonStationBannerTaskAddModifyAsync(int? pBannerid, Guid? pStationid, Guid? pOwnerid, bool? pOpid)
    {
        var pBanneridParam = new NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
        var pStationidParam = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));

        var sql = $"SELECT * FROM public.las_mon_station_banner_task_add_modify(@p_bannerid, @p_stationid, @p_ownerid, @p_opid)";

        // This is the awaitable form of the same statement. It takes no cancellation token.
        return await Database.ExecuteSqlRawAsync(sql, pBanneridParam, pStationidParam, pOwneridParam, pOpidParam);
    }
}
