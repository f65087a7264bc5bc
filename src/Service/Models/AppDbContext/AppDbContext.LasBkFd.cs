/*
 * Exposes a set of PostgreSQL functions in the public schema as methods on the EF Core context,
 * one region per function, mostly as a synchronous and asynchronous pair. Each method wraps every
 * argument in an NpgsqlParameter, passing the value through SqlNullIfEmpty with a null second
 * argument. It then puts those parameters into a fixed "SELECT * FROM public.las_…(…)" string.
 * Add, modify and history-add calls run through Database.ExecuteSqlRaw or ExecuteSqlRawAsync and
 * return an int. Getters run through Set<T>().FromSqlRaw and materialize a list of a result type.
 * The methods share only the context and its connection, so they can be called in any order.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql;

namespace Service.Models.AppDbContext
{
    public partial class AppDbContext : DbContext
    {
        #region <01>

        //LAS.bk_bookshelf_add_modify
        /// <summary>
        /// LAS.bk_bookshelf_add_modify
        /// </summary>
        /// <param name="pOpid">integer</param>
        /// <param name="pBookcaseid">integer</param>
        /// <param name="pBookshelfid">integer</param>
        /// <param name="pName">character varying</param>
        /// <param name="pOwnerid">uuid</param>
        public Task<int> LasBkBookshelfAddModifyAsync(int? pOpid, int? pBookcaseid, int? pBookshelfid, string? pName, Guid? pOwnerid)
        {
            // Each NpgsqlParameter name must match a placeholder in the sql string below. Npgsql
            // infers the database type from the runtime CLR value: int goes to integer and Guid to
            // uuid. The function's declared argument types must therefore accept what the caller
            // passes.
            var pOpidParameter = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            var pBookcaseidParameter = new NpgsqlParameter("@p_bookcaseid", SqlNullIfEmpty(pBookcaseid, null));
            var pBookshelfidParameter = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid, null));
            var pNameParameter = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // The placeholders are bound to the function positionally, so their order in this
            // string must follow the function's signature, not the C# argument order. Swapping
            // @p_bookcaseid and @p_bookshelfid here would still run, because both are integers,
            // but it would write the values into the wrong arguments.
            var sql = "SELECT * FROM public.las_bk_bookshelf_add_modify(@p_opid, @p_bookcaseid, @p_bookshelfid, @p_name, @p_ownerid)";

            // The Task is returned without being awaited, so the parameters above are already
            // built when the caller receives it. The int it yields is the row count reported
            // through ExecuteSqlRaw, not a value produced by the function, and any rows the
            // function selects are not read. A DbContext does not allow overlapping operations, so
            // the caller must await this before issuing another query on the same context.
            return Database.ExecuteSqlRawAsync(sql, pOpidParameter, pBookcaseidParameter, pBookshelfidParameter, pNameParameter, pOwneridParameter);
        }

        #endregion

        #region <02>

        //LAS.bk_history_add
        /// <summary>
        /// LAS.bk_history_add
        /// </summary>
        /// <param name="pBookid">integer</param>
        /// <param name="pBookcellid">uuid</param>
        /// <param name="pInvstateid">integer</param>
        /// <param name="pExecutorid">integer</param>
        /// <param name="pOwnerid">uuid</param>
        public int LasBkHistoryAdd(int? pBookid, Guid? pBookcellid, int? pInvstateid, int? pExecutorid, Guid? pOwnerid)
        {
            // Builds the same five parameters as the async twin below. A change to the function's
            // signature has to be repeated in both methods, or one of them will fail at the
            // database.
            var pBookidParameter = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid, null));
            var pBookcellidParameter = new NpgsqlParameter("@p_bookcellid", SqlNullIfEmpty(pBookcellid, null));
            var pInvstateidParameter = new NpgsqlParameter("@p_invstateid", SqlNullIfEmpty(pInvstateid, null));
            var pExecutoridParameter = new NpgsqlParameter("@p_executorid", SqlNullIfEmpty(pExecutorid, null));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // Five placeholders map positionally to five function arguments. The uuid and integer
            // arguments sit in the order book, cell, state, executor, owner.
            var sql = "SELECT * FROM public.las_bk_history_add(@p_bookid, @p_bookcellid, @p_invstateid, @p_executorid, @p_ownerid)";

            // Runs synchronously and blocks the calling thread until PostgreSQL returns. The
            // returned int comes from ExecuteSqlRaw, not from the function's own result set, which
            // is discarded.
            return Database.ExecuteSqlRaw(sql, pBookidParameter, pBookcellidParameter, pInvstateidParameter, pExecutoridParameter, pOwneridParameter);
        }

        /// <summary>
        /// Asynchronous counterpart of LasBkHistoryAdd with an identical parameter list and SQL. It
        /// differs only in returning the unawaited Task from ExecuteSqlRawAsync.
        /// </summary>
        public Task<int> LasBkHistoryAddAsync(int? pBookid, Guid? pBookcellid, int? pInvstateid, int? pExecutorid, Guid? pOwnerid)
        {
            var pBookidParameter = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid, null));
            var pBookcellidParameter = new NpgsqlParameter("@p_bookcellid", SqlNullIfEmpty(pBookcellid, null));
            var pInvstateidParameter = new NpgsqlParameter("@p_invstateid", SqlNullIfEmpty(pInvstateid, null));
            var pExecutoridParameter = new NpgsqlParameter("@p_executorid", SqlNullIfEmpty(pExecutorid, null));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sql = "SELECT * FROM public.las_bk_history_add(@p_bookid, @p_bookcellid, @p_invstateid, @p_executorid, @p_ownerid)";

            // The caller must await this Task before using the context again, since DbContext does
            // not support concurrent commands.
            return Database.ExecuteSqlRawAsync(sql, pBookidParameter, pBookcellidParameter, pInvstateidParameter, pExecutoridParameter, pOwneridParameter);
        }

        #endregion

        #region <03>

        //LAS.bk_history_get
        /// <summary>
        /// LAS.bk_history_get
        /// </summary>
        /// <param name="pDatefrom">date</param>
        /// <param name="pDateto">date</param>
        /// <param name="pLibraryid">uuid</param>
        /// <param name="pOwnerid">uuid</param>
        public List<LasBkHistoryGet_Result> LasBkHistoryGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            // The XML doc lists these as date, but they are DateTime values. Npgsql picks the
            // PostgreSQL type from the DateTime itself, so the function must accept that type for
            // the call to resolve.
            var pDatefromParameter = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParameter = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // SELECT * takes every column the function returns, so the column names have to line
            // up with how LasBkHistoryGet_Result is mapped.
            var sql = "SELECT * FROM public.las_bk_history_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";

            // Set<T>() throws if LasBkHistoryGet_Result is not part of the context's model.
            // FromSqlRaw maps result columns to properties by name, and ToList executes at once. A
            // function returning no rows gives an empty list rather than null.
            return Set<LasBkHistoryGet_Result>().FromSqlRaw(sql, pDatefromParameter, pDatetoParameter, pLibraryidParameter, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Same parameters and SQL as LasBkHistoryGet. The only difference is that ToListAsync
        /// materializes the rows without blocking.
        /// </summary>
        public Task<List<LasBkHistoryGet_Result>> LasBkHistoryGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParameter = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParameter = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sql = "SELECT * FROM public.las_bk_history_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";

            // The returned Task completes with the full list, and it must be awaited before the
            // context runs anything else.
            return Set<LasBkHistoryGet_Result>().FromSqlRaw(sql, pDatefromParameter, pDatetoParameter, pLibraryidParameter, pOwneridParameter).ToListAsync();
        }

        #endregion

        #region <04>

        //LAS.bk_history_stat_get
        /// <summary>
        /// LAS.bk_history_stat_get
        /// </summary>
        /// <param name="pDatefrom">date</param>
        /// <param name="pDateto">date</param>
        /// <param name="pLibraryid">uuid</param>
        /// <param name="pOwnerid">uuid</param>
        public List<LasBkHistoryStatGet_Result> LasBkHistoryStatGet(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            // Takes the same four arguments in the same order as the history getter above, but
            // calls the stat function and maps into LasBkHistoryStatGet_Result.
            var pDatefromParameter = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParameter = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            // Positional order here is datefrom, dateto, libraryid, ownerid, matching the
            // function's signature.
            var sql = "SELECT * FROM public.las_bk_history_stat_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";

            // The result type must be in the model with columns matching the stat function's
            // output, or materialization fails.
            return Set<LasBkHistoryStatGet_Result>().FromSqlRaw(sql, pDatefromParameter, pDatetoParameter, pLibraryidParameter, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Async twin of LasBkHistoryStatGet, with identical parameters and SQL.
        /// </summary>
        public Task<List<LasBkHistoryStatGet_Result>> LasBkHistoryStatGetAsync(DateTime? pDatefrom, DateTime? pDateto, Guid? pLibraryid, Guid? pOwnerid)
        {
            var pDatefromParameter = new NpgsqlParameter("@p_datefrom", SqlNullIfEmpty(pDatefrom, null));
            var pDatetoParameter = new NpgsqlParameter("@p_dateto", SqlNullIfEmpty(pDateto, null));
            var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sql = "SELECT * FROM public.las_bk_history_stat_get(@p_datefrom, @p_dateto, @p_libraryid, @p_ownerid)";

            return Set<LasBkHistoryStatGet_Result>().FromSqlRaw(sql, pDatefromParameter, pDatetoParameter, pLibraryidParameter, pOwneridParameter).ToListAsync();
        }

        #endregion

        #region <05>

        //LAS.bk_stations_with_coordinates_get
        /// <summary>
        /// LAS.bk_stations_with_coordinates_get
        /// </summary>
        /// <param name="pLibraryid">uuid</param>
        public List<LasBkStationsWithCoordinatesGet_Result> LasBkStationsWithCoordinatesGet(Guid? pLibraryid)
        {
            // The library id is bound as a uuid, the only argument this function takes.
            var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var sql = "SELECT * FROM public.las_bk_stations_with_coordinates_get(@p_libraryid)";

            // Each row the function returns becomes one LasBkStationsWithCoordinatesGet_Result in
            // the list.
            return Set<LasBkStationsWithCoordinatesGet_Result>().FromSqlRaw(sql, pLibraryidParameter).ToList();
        }

        /// <summary>
        /// Async twin with identical SQL. Keep it in step with the synchronous version above.
        /// </summary>
        public Task<List<LasBkStationsWithCoordinatesGet_Result>> LasBkStationsWithCoordinatesGetAsync(Guid? pLibraryid)
        {
            var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var sql = "SELECT * FROM public.las_bk_stations_with_coordinates_get(@p_libraryid)";

            return Set<LasBkStationsWithCoordinatesGet_Result>().FromSqlRaw(sql, pLibraryidParameter).ToListAsync();
        }

        #endregion

        #region <06>

        //LAS.books_get
        /// <summary>
        /// LAS.books_get
        /// </summary>
        /// <param name="pOwnerid">uuid</param>
        public List<LasBooksGet_Result> LasBooksGet(Guid? pOwnerid)
        {
            // The owner id is bound as a uuid and is the function's single argument.
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sql = "SELECT * FROM public.las_books_get(@p_ownerid)";

            // The query runs immediately, and all returned rows are loaded into memory as
            // LasBooksGet_Result instances.
            return Set<LasBooksGet_Result>().FromSqlRaw(sql, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Asynchronous version of LasBooksGet with the same SQL and parameter.
        /// </summary>
        public Task<List<LasBooksGet_Result>> LasBooksGetAsync(Guid? pOwnerid)
        {
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sql = "SELECT * FROM public.las_books_get(@p_ownerid)";

            return Set<LasBooksGet_Result>().FromSqlRaw(sql, pOwneridParameter).ToListAsync();
        }

        #endregion

        #region <07>

        //LAS.desktop_device_info_get
        /// <summary>
        /// LAS.desktop_device_info_get
        /// </summary>
        /// <param name="pDeviceid">uuid</param>
        public List<LasDesktopDeviceInfoGet_Result> LasDesktopDeviceInfoGet(Guid? pDeviceid)
        {
            // The device id here is a Guid bound as uuid. The cameras-by-device getter further
            // down takes an int device id instead, so the two identifiers are not interchangeable.
            var pDeviceidParameter = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));

            var sql = "SELECT * FROM public.las_desktop_device_info_get(@p_deviceid)";

            // The rows map onto LasDesktopDeviceInfoGet_Result, which must be registered in the
            // model for Set<T>() to succeed.
            return Set<LasDesktopDeviceInfoGet_Result>().FromSqlRaw(sql, pDeviceidParameter).ToList();
        }

        public Task<List<LasDesktopDeviceInfoGet_Result>> LasDesktopDeviceInfoGetAsync(Guid? pDeviceid)
        {
            var pDeviceidParameter = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));

            var sql = "SELECT * FROM public.las_desktop_device_info_get(@p_deviceid)";

            return Set<LasDesktopDeviceInfoGet_Result>().FromSqlRaw(sql, pDeviceidParameter).ToListAsync();
        }

        #endregion

        #region <08>

        //LAS.fd_camera_modify
        /// <summary>
        /// LAS.fd_camera_modify
        /// </summary>
        /// <param name="pId">integer</param>
        /// <param name="pName">character varying</param>
        /// <param name="pDeviceid">integer</param>
        /// <param name="pStationid">uuid</param>
        /// <param name="pChannelno">integer</param>
        /// <param name="pLogin">character varying</param>
        /// <param name="pPassword">character varying</param>
        /// <param name="pIsactive">boolean</param>
        /// <param name="pIsusb">boolean</param>
        /// <param name="pIpaddress">character varying</param>
        /// <param name="pBrightness">integer</param>
        /// <param name="pContrast">integer</param>
        /// <param name="pSharpness">integer</param>
        public int LasFdCameraModify(int? pId, string? pName, int? pDeviceid, Guid? pStationid, int? pChannelno, string? pLogin, string? pPassword, bool? pIsactive, bool? pIsusb, string? pIpaddress, int? pBrightness, int? pContrast, int? pSharpness)
        {
            // The camera modify call carries thirteen arguments. The id, name and device come
            // first, then station, channel, credentials, two boolean flags, the IP address, and
            // three integer image settings.
            var pIdParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var pNameParameter = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            var pDeviceidParameter = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));
            var pStationidParameter = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var pChannelnoParameter = new NpgsqlParameter("@p_channelno", SqlNullIfEmpty(pChannelno, null));
            // Login and password are bound as ordinary string parameter values, just like the name
            // and IP address.
            var pLoginParameter = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin, null));
            var pPasswordParameter = new NpgsqlParameter("@p_password", SqlNullIfEmpty(pPassword, null));
            var pIsactiveParameter = new NpgsqlParameter("@p_isactive", SqlNullIfEmpty(pIsactive, null));
            var pIsusbParameter = new NpgsqlParameter("@p_isusb", SqlNullIfEmpty(pIsusb, null));
            var pIpaddressParameter = new NpgsqlParameter("@p_ipaddress", SqlNullIfEmpty(pIpaddress, null));
            var pBrightnessParameter = new NpgsqlParameter("@p_brightness", SqlNullIfEmpty(pBrightness, null));
            var pContrastParameter = new NpgsqlParameter("@p_contrast", SqlNullIfEmpty(pContrast, null));
            var pSharpnessParameter = new NpgsqlParameter("@p_sharpness", SqlNullIfEmpty(pSharpness, null));

            // Thirteen placeholders must stay in the function's positional order. Brightness,
            // contrast and sharpness are all integers, so reordering them would silently swap the
            // values instead of raising an error.
            var sql = "SELECT * FROM public.las_fd_camera_modify(@p_id, @p_name, @p_deviceid, @p_stationid, @p_channelno, @p_login, @p_password, @p_isactive, @p_isusb, @p_ipaddress, @p_brightness, @p_contrast, @p_sharpness)";

            // The returned int is the row count reported through ExecuteSqlRaw, not anything the
            // modify function itself returns.
            return Database.ExecuteSqlRaw(sql, pIdParameter, pNameParameter, pDeviceidParameter, pStationidParameter, pChannelnoParameter, pLoginParameter, pPasswordParameter, pIsactiveParameter, pIsusbParameter, pIpaddressParameter, pBrightnessParameter, pContrastParameter, pSharpnessParameter);
        }

        /// <summary>
        /// Async twin of LasFdCameraModify. Both build the same thirteen parameters, so a signature
        /// change must be made in both places.
        /// </summary>
        public Task<int> LasFdCameraModifyAsync(int? pId, string? pName, int? pDeviceid, Guid? pStationid, int? pChannelno, string? pLogin, string? pPassword, bool? pIsactive, bool? pIsusb, string? pIpaddress, int? pBrightness, int? pContrast, int? pSharpness)
        {
            var pIdParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var pNameParameter = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            var pDeviceidParameter = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));
            var pStationidParameter = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            var pChannelnoParameter = new NpgsqlParameter("@p_channelno", SqlNullIfEmpty(pChannelno, null));
            var pLoginParameter = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin, null));
            var pPasswordParameter = new NpgsqlParameter("@p_password", SqlNullIfEmpty(pPassword, null));
            var pIsactiveParameter = new NpgsqlParameter("@p_isactive", SqlNullIfEmpty(pIsactive, null));
            var pIsusbParameter = new NpgsqlParameter("@p_isusb", SqlNullIfEmpty(pIsusb, null));
            var pIpaddressParameter = new NpgsqlParameter("@p_ipaddress", SqlNullIfEmpty(pIpaddress, null));
            var pBrightnessParameter = new NpgsqlParameter("@p_brightness", SqlNullIfEmpty(pBrightness, null));
            var pContrastParameter = new NpgsqlParameter("@p_contrast", SqlNullIfEmpty(pContrast, null));
            var pSharpnessParameter = new NpgsqlParameter("@p_sharpness", SqlNullIfEmpty(pSharpness, null));

            var sql = "SELECT * FROM public.las_fd_camera_modify(@p_id, @p_name, @p_deviceid, @p_stationid, @p_channelno, @p_login, @p_password, @p_isactive, @p_isusb, @p_ipaddress, @p_brightness, @p_contrast, @p_sharpness)";

            // Returns the unawaited Task, which must be awaited before the context is reused.
            return Database.ExecuteSqlRawAsync(sql, pIdParameter, pNameParameter, pDeviceidParameter, pStationidParameter, pChannelnoParameter, pLoginParameter, pPasswordParameter, pIsactiveParameter, pIsusbParameter, pIpaddressParameter, pBrightnessParameter, pContrastParameter, pSharpnessParameter);
        }

        #endregion

        #region <09>

        //LAS.fd_cameras_by_device_id_get
        /// <summary>
        /// LAS.fd_cameras_by_device_id_get
        /// </summary>
        /// <param name="pDeviceid">integer</param>
        public List<LasFdCamerasByDeviceIdGet_Result> LasFdCamerasByDeviceIdGet(int? pDeviceid)
        {
            // The device id is an int bound as integer, unlike the uuid device id taken by the
            // desktop device info getter.
            var pDeviceidParameter = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));

            var sql = "SELECT * FROM public.las_fd_cameras_by_device_id_get(@p_deviceid)";

            // The query runs at once, and each camera row becomes a
            // LasFdCamerasByDeviceIdGet_Result.
            return Set<LasFdCamerasByDeviceIdGet_Result>().FromSqlRaw(sql, pDeviceidParameter).ToList();
        }

        public Task<List<LasFdCamerasByDeviceIdGet_Result>> LasFdCamerasByDeviceIdGetAsync(int? pDeviceid)
        {
            var pDeviceidParameter = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));

            var sql = "SELECT * FROM public.las_fd_cameras_by_device_id_get(@p_deviceid)";

            // Async version, with the same SQL and mapping as the method above.
            return Set<LasFdCamerasByDeviceIdGet_Result>().FromSqlRaw(sql, pDeviceidParameter).ToListAsync();
        }

        #endregion

        #region <10>

        //LAS.fd_device_modify
        /// <summary>
        /// LAS.fd_device_modify
        /// </summary>
        /// <param name="pId">integer</param>
        /// <param name="pIp">character varying</param>
        /// <param name="pPort">integer</param>
        /// <param name="pLogin">character varying</param>
        /// <param name="pPassword">character varying</param>
        /// <param name="pLibraryid">uuid</param>
        public int LasFdDeviceModify(int? pId, string? pIp, int? pPort, string? pLogin, string? pPassword, Guid? pLibraryid)
        {
            // Six arguments are built for the device modify function: id, ip, port, login,
            // password, and the library uuid.
            var pIdParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var pIpParameter = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp, null));
            var pPortParameter = new NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort, null));
            var pLoginParameter = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin, null));
            var pPasswordParameter = new NpgsqlParameter("@p_password", SqlNullIfEmpty(pPassword, null));
            var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            // Positional order must match the function signature. The ip and login are both
            // strings, so swapping those placeholders would not fail; it would store the values in
            // the wrong fields.
            var sql = "SELECT * FROM public.las_fd_device_modify(@p_id, @p_ip, @p_port, @p_login, @p_password, @p_libraryid)";

            // The returned int is the row count from ExecuteSqlRaw, not the function's output.
            return Database.ExecuteSqlRaw(sql, pIdParameter, pIpParameter, pPortParameter, pLoginParameter, pPasswordParameter, pLibraryidParameter);
        }

        /// <summary>
        /// Async twin of LasFdDeviceModify with identical parameters and SQL.
        /// </summary>
        public Task<int> LasFdDeviceModifyAsync(int? pId, string? pIp, int? pPort, string? pLogin, string? pPassword, Guid? pLibraryid)
        {
            var pIdParameter = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            var pIpParameter = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp, null));
            var pPortParameter = new NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort, null));
            var pLoginParameter = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin, null));
            var pPasswordParameter = new NpgsqlParameter("@p_password", SqlNullIfEmpty(pPassword, null));
            var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var sql = "SELECT * FROM public.las_fd_device_modify(@p_id, @p_ip, @p_port, @p_login, @p_password, @p_libraryid)";

            return Database.ExecuteSqlRawAsync(sql, pIdParameter, pIpParameter, pPortParameter, pLoginParameter, pPasswordParameter, pLibraryidParameter);
        }

        #endregion

        #region <11>

        //LAS.fd_devices_get
        /// <summary>
        /// LAS.fd_devices_get
        /// </summary>
        /// <param name="pOwnerid">uuid</param>
        public List<LasFdDevicesGet_Result> LasFdDevicesGet(Guid? pOwnerid)
        {
            // The owner uuid is the only argument of the devices function.
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sql = "SELECT * FROM public.las_fd_devices_get(@p_ownerid)";

            // Each returned row maps onto LasFdDevicesGet_Result, and an owner with no devices
            // yields an empty list.
            return Set<LasFdDevicesGet_Result>().FromSqlRaw(sql, pOwneridParameter).ToList();
        }

        public Task<List<LasFdDevicesGet_Result>> LasFdDevicesGetAsync(Guid? pOwnerid)
        {
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sql = "SELECT * FROM public.las_fd_devices_get(@p_ownerid)";

            return Set<LasFdDevicesGet_Result>().FromSqlRaw(sql, pOwneridParameter).ToListAsync();
        }

        #endregion

        #region <12>

        //LAS.fd_reader_photo_add
        /// <summary>
        /// LAS.fd_reader_photo_add
        /// </summary>
        /// <param name="pReaderid">integer</param>
        /// <param name="pPhoto">bytea</param>
        public int LasFdReaderPhotoAdd(int? pReaderid, byte[]? pPhoto)
        {
            // The photo is a byte array, which Npgsql binds as bytea to match the function's
            // declared argument.
            var pReaderidParameter = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
            var pPhotoParameter = new NpgsqlParameter("@p_photo", SqlNullIfEmpty(pPhoto, null));

            // Two placeholders, the reader id followed by the photo bytes, in the function's
            // positional order.
            var sql = "SELECT * FROM public.las_fd_reader_photo_add(@p_readerid, @p_photo)";

            // The whole byte array is sent in the one command. The int returned is the row count
            // from ExecuteSqlRaw.
            return Database.ExecuteSqlRaw(sql, pReaderidParameter, pPhotoParameter);
        }

        /// <summary>
        /// Async version of LasFdReaderPhotoAdd, with the same two parameters.
        /// </summary>
        public Task<int> LasFdReaderPhotoAddAsync(int? pReaderid, byte[]? pPhoto)
        {
            var pReaderidParameter = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid, null));
            var pPhotoParameter = new NpgsqlParameter("@p_photo", SqlNullIfEmpty(pPhoto, null));

            var sql = "SELECT * FROM public.las_fd_reader_photo_add(@p_readerid, @p_photo)";

            return Database.ExecuteSqlRawAsync(sql, pReaderidParameter, pPhotoParameter);
        }

        #endregion

        #region <13>

        //LAS.fd_stations_without_camera_get
        /// <summary>
        /// LAS.fd_stations_without_camera_get
        /// </summary>
        /// <param name="pOwnerid">uuid</param>
        public List<LasFdStationsWithoutCameraGet_Result> LasFdStationsWithoutCameraGet(Guid? pOwnerid)
        {
            // The owner uuid filters which stations the function considers.
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sql = "SELECT * FROM public.las_fd_stations_without_camera_get(@p_ownerid)";

            // The rows map to LasFdStationsWithoutCameraGet_Result and load immediately.
            return Set<LasFdStationsWithoutCameraGet_Result>().FromSqlRaw(sql, pOwneridParameter).ToList();
        }

        /// <summary>
        /// Async twin of the stations-without-camera getter, with the same SQL.
        /// </summary>
        public Task<List<LasFdStationsWithoutCameraGet_Result>> LasFdStationsWithoutCameraGetAsync(Guid? pOwnerid)
        {
            var pOwneridParameter = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var sql = "SELECT * FROM public.las_fd_stations_without_camera_get(@p_ownerid)";

            return Set<LasFdStationsWithoutCameraGet_Result>().FromSqlRaw(sql, pOwneridParameter).ToListAsync();
        }

        #endregion

        #region <14>

        //LAS.kpi_cameras_by_library_get
        /// <summary>
        /// LAS.kpi_cameras_by_library_get
        /// </summary>
        /// <param name="pLibraryid">uuid</param>
        public List<LasKpiCamerasByLibraryGet_Result> LasKpiCamerasByLibraryGet(Guid? pLibraryid)
        {
            // The library uuid is the function's single argument, and this region provides only a
            // synchronous method.
            var pLibraryidParameter = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var sql = "SELECT * FROM public.las_kpi_cameras_by_library_get(@p_libraryid)";

            // Blocks until all rows are read into LasKpiCamerasByLibraryGet_Result, which must be
            // mapped in the model for Set<T>() to work.
            return Set<LasKpiCamerasByLibraryGet_Result>().FromSqlRaw(sql, pLibraryidParameter).ToList();
        }

        #endregion

    }
}
