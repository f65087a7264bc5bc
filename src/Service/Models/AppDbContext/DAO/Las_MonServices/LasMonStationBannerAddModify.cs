/*
 * Passes banner data to the PostgreSQL function public.las_mon_station_banner_add_modify and
 * returns the rows it produces. The data covers the banner's id, name, display period, interval
 * and image bytes, its deleted and enabled flags, a login id and an operation id. Although the
 * function's name suggests it writes data, its output is read through FromSqlRaw. The rows
 * therefore come back as LasMonStationBannerAddModify_Result objects rather than as an
 * affected-row count. The synchronous and asynchronous methods build the same ten parameters in
 * the same order.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// No checks are made in C#. Every argument, including the period dates and the flags, goes
    /// through SqlNullIfEmpty to the function, which alone applies any rules about them.
    /// </summary>
    public List<LasMonStationBannerAddModify_Result> LasMonStationBannerAddModify(int? pBannerid, string pBannername, DateTime? pPeriodfrom, DateTime? pPeriodto, int? pInterval, byte[] pImage, bool? pIsdeleted, bool? pIsenabled, int? pLoginid, int? pOpid)
    {
        var pBanneridParam = new NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
        var pBannernameParam = new NpgsqlParameter("@p_bannername", SqlNullIfEmpty(pBannername, null));
        var pPeriodfromParam = new NpgsqlParameter("@p_periodfrom", SqlNullIfEmpty(pPeriodfrom, null));
        var pPeriodtoParam = new NpgsqlParameter("@p_periodto", SqlNullIfEmpty(pPeriodto, null));
        var pIntervalParam = new NpgsqlParameter("@p_interval", SqlNullIfEmpty(pInterval, null));
        // pImage is a byte array, so the banner picture travels as a binary parameter value rather
        // than being embedded in the SQL text.
        var pImageParam = new NpgsqlParameter("@p_image", SqlNullIfEmpty(pImage, null));
        var pIsdeletedParam = new NpgsqlParameter("@p_isdeleted", SqlNullIfEmpty(pIsdeleted, null));
        var pIsenabledParam = new NpgsqlParameter("@p_isenabled", SqlNullIfEmpty(pIsenabled, null));
        var pLoginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));

        // The placeholder order must match the function's argument order. PostgreSQL binds
        // function arguments by position in the call expression, even though the parameters are
        // named on the client side.
        var sql = $"SELECT * FROM public.las_mon_station_banner_add_modify(@p_bannerid, @p_bannername, @p_periodfrom, @p_periodto, @p_interval, @p_image, @p_isdeleted, @p_isenabled, @p_loginid, @p_opid)";

        return
            this.Set<LasMonStationBannerAddModify_Result>()
               .FromSqlRaw(sql, pBanneridParam, pBannernameParam, pPeriodfromParam, pPeriodtoParam, pIntervalParam, pImageParam, pIsdeletedParam, pIsenabledParam, pLoginidParam, pOpidParam)
               .ToList();
    }

    public async Task<List<LasMonStationBannerAddModify_Result>> LasMonStationBannerAddModifyAsync(int? pBannerid, string pBannername, DateTime? pPeriodfrom, DateTime? pPeriodto, int? pInterval, byte[] pImage, bool? pIsdeleted, bool? pIsenabled, int? pLoginid, int? pOpid)
    {
        var pBanneridParam = new NpgsqlParameter("@p_bannerid", SqlNullIfEmpty(pBannerid, null));
        var pBannernameParam = new NpgsqlParameter("@p_bannername", SqlNullIfEmpty(pBannername, null));
        var pPeriodfromParam = new NpgsqlParameter("@p_periodfrom", SqlNullIfEmpty(pPeriodfrom, null));
        var pPeriodtoParam = new NpgsqlParameter("@p_periodto", SqlNullIfEmpty(pPeriodto, null));
        var pIntervalParam = new NpgsqlParameter("@p_interval", SqlNullIfEmpty(pInterval, null));
        var pImageParam = new NpgsqlParameter("@p_image", SqlNullIfEmpty(pImage, null));
        var pIsdeletedParam = new NpgsqlParameter("@p_isdeleted", SqlNullIfEmpty(pIsdeleted, null));
        var pIsenabledParam = new NpgsqlParameter("@p_isenabled", SqlNullIfEmpty(pIsenabled, null));
        var pLoginidParam = new NpgsqlParameter("@p_loginid", SqlNullIfEmpty(pLoginid, null));
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));

        var sql = $"SELECT * FROM public.las_mon_station_banner_add_modify(@p_bannerid, @p_bannername, @p_periodfrom, @p_periodto, @p_interval, @p_image, @p_isdeleted, @p_isenabled, @p_loginid, @p_opid)";

        // Awaiting ToListAsync reads all returned rows before the method completes. No
        // cancellation token is passed.
        return await this.Set<LasMonStationBannerAddModify_Result>()
           .FromSqlRaw(sql, pBanneridParam, pBannernameParam, pPeriodfromParam, pPeriodtoParam, pIntervalParam, pImageParam, pIsdeletedParam, pIsenabledParam, pLoginidParam, pOpidParam)
           .ToListAsync();
    }
}
