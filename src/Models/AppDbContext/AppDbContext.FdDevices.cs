/*
 * Wraps PostgreSQL functions in the public schema that deal with devices, cameras, stations, logs
 * and reader photos, exposing them as methods on the shared EF Core context. Every method follows
 * the same path. Each argument passes through SqlNullIfEmpty into a named NpgsqlParameter, and a
 * constant SELECT calls the function with those placeholders. The call then either runs as a
 * command through Database.ExecuteSqlRaw or is read into a result type through
 * Set<T>().FromSqlRaw. Most operations come as a synchronous and an Async pair with identical SQL,
 * so a change to one must be copied to the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Runs fd_add_camera_to_station as a command. Any rows the function selects are discarded. The
    /// int returned is the affected-row count EF Core gets from the provider, not a value computed
    /// by the function.
    /// </summary>
    public int FdAddCameraToStation(string pSn, int? pCameraid)
    {
        // Параметры
        NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        NpgsqlParameter p_cameraid = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty(pCameraid));

        // The @-prefixed placeholders bind to the NpgsqlParameter objects by name, so the order of
        // the objects passed to ExecuteSqlRaw does not matter. The order of placeholders inside
        // the parentheses does matter, because the PostgreSQL call is positional and must follow
        // the function's signature.
        const string sql = "SELECT * FROM public.fd_add_camera_to_station(@p_sn, @p_cameraid)";

        // ExecuteSqlRaw sends the statement immediately on the context's connection. It bypasses
        // change tracking, so no SaveChanges call is involved and tracked entities are not
        // refreshed by it.
        return Database.ExecuteSqlRaw(sql, p_sn, p_cameraid);
    }

    /// <summary>
    /// Async twin of FdAddCameraToStation. The parameters are built synchronously, and the task is
    /// returned without await. The context stays busy until that task completes, and EF Core
    /// rejects a second operation on the same context started before the caller awaits it.
    /// </summary>
    public Task<int> FdAddCameraToStationAsync(string pSn, int? pCameraid)
    {
        // Параметры
        NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));
        NpgsqlParameter p_cameraid = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty(pCameraid));

        const string sql = "SELECT * FROM public.fd_add_camera_to_station(@p_sn, @p_cameraid)";

        return Database.ExecuteSqlRawAsync(sql, p_sn, p_cameraid);
    }

    /// <summary>
    /// Forwards nine values to fd_device_camera_modify. Any decision about inserting versus
    /// updating, or which columns change, is made inside the database function. Adding a field
    /// therefore means changing the C# signature, the parameter list and the placeholder list, in
    /// both this method and its Async version.
    /// </summary>
    public int FdDeviceCameraModify(int? pId, string pName, string pIpaddress, int? pBrightness, int? pContrast, int? pSharpness, int? pDeviceid, int? pChannelno, bool? pIsactive)
    {
        // Параметры
        NpgsqlParameter p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        NpgsqlParameter p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        NpgsqlParameter p_ipaddress = new NpgsqlParameter("@p_ipaddress", SqlNullIfEmpty(pIpaddress));
        NpgsqlParameter p_brightness = new NpgsqlParameter("@p_brightness", SqlNullIfEmpty(pBrightness));
        NpgsqlParameter p_contrast = new NpgsqlParameter("@p_contrast", SqlNullIfEmpty(pContrast));
        NpgsqlParameter p_sharpness = new NpgsqlParameter("@p_sharpness", SqlNullIfEmpty(pSharpness));
        NpgsqlParameter p_deviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid));
        NpgsqlParameter p_channelno = new NpgsqlParameter("@p_channelno", SqlNullIfEmpty(pChannelno));
        NpgsqlParameter p_isactive = new NpgsqlParameter("@p_isactive", SqlNullIfEmpty(pIsactive));

        // Swapping, for example, @p_brightness and @p_contrast in this string would pass the
        // brightness value into the function's contrast argument. The C# names would still look
        // correct, because binding is by name while the call itself is positional.
        const string sql = "SELECT * FROM public.fd_device_camera_modify(@p_id, @p_name, @p_ipaddress, @p_brightness, @p_contrast, @p_sharpness, @p_deviceid, @p_channelno, @p_isactive)";

        return Database.ExecuteSqlRaw(sql, p_id, p_name, p_ipaddress, p_brightness, p_contrast, p_sharpness, p_deviceid, p_channelno, p_isactive);
    }

    /// <summary>
    /// Async twin of FdDeviceCameraModify with the same nine parameters and the same SQL text. The
    /// two must be kept identical.
    /// </summary>
    public Task<int> FdDeviceCameraModifyAsync(int? pId, string pName, string pIpaddress, int? pBrightness, int? pContrast, int? pSharpness, int? pDeviceid, int? pChannelno, bool? pIsactive)
    {
        // Параметры
        NpgsqlParameter p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        NpgsqlParameter p_name = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        NpgsqlParameter p_ipaddress = new NpgsqlParameter("@p_ipaddress", SqlNullIfEmpty(pIpaddress));
        NpgsqlParameter p_brightness = new NpgsqlParameter("@p_brightness", SqlNullIfEmpty(pBrightness));
        NpgsqlParameter p_contrast = new NpgsqlParameter("@p_contrast", SqlNullIfEmpty(pContrast));
        NpgsqlParameter p_sharpness = new NpgsqlParameter("@p_sharpness", SqlNullIfEmpty(pSharpness));
        NpgsqlParameter p_deviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid));
        NpgsqlParameter p_channelno = new NpgsqlParameter("@p_channelno", SqlNullIfEmpty(pChannelno));
        NpgsqlParameter p_isactive = new NpgsqlParameter("@p_isactive", SqlNullIfEmpty(pIsactive));

        const string sql = "SELECT * FROM public.fd_device_camera_modify(@p_id, @p_name, @p_ipaddress, @p_brightness, @p_contrast, @p_sharpness, @p_deviceid, @p_channelno, @p_isactive)";

        return Database.ExecuteSqlRawAsync(sql, p_id, p_name, p_ipaddress, p_brightness, p_contrast, p_sharpness, p_deviceid, p_channelno, p_isactive);
    }

    /// <summary>
    /// Maps the rows from fd_device_cameras_by_id_get onto FdDeviceCamerasByIdGet_Result.
    /// Set&lt;T&gt; needs that type registered in the model. The columns the function returns must
    /// match the type's mapped properties by name, or materialization fails at run time.
    /// </summary>
    public List<FdDeviceCamerasByIdGet_Result> FdDeviceCamerasByIdGet(int? pId)
    {
        // Параметры
        NpgsqlParameter p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));

        const string sql = "SELECT * FROM public.fd_device_cameras_by_id_get(@p_id)";

        // Nothing is composed on top of FromSqlRaw, so EF Core sends this SELECT as written.
        // ToList runs it at once, and a function that returns no rows yields an empty list rather
        // than null.
        return this.Set<FdDeviceCamerasByIdGet_Result>().FromSqlRaw(sql, p_id).ToList();
    }

    public Task<List<FdDeviceCamerasByIdGet_Result>> FdDeviceCamerasByIdGetAsync(int? pId)
    {
        // Параметры
        NpgsqlParameter p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));

        const string sql = "SELECT * FROM public.fd_device_cameras_by_id_get(@p_id)";

        // Same query as the synchronous version, but ToListAsync leaves the context in use until
        // the returned task finishes.
        return this.Set<FdDeviceCamerasByIdGet_Result>().FromSqlRaw(sql, p_id).ToListAsync();
    }

    /// <summary>
    /// pLibraryid is a Guid?, which Npgsql binds as a PostgreSQL uuid when it has a value. The rows
    /// are limited only by what fd_device_cameras_get does with that id.
    /// </summary>
    public List<FdDeviceCamerasGet_Result> FdDeviceCamerasGet(Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_device_cameras_get(@p_libraryid)";

        return this.Set<FdDeviceCamerasGet_Result>().FromSqlRaw(sql, p_libraryid).ToList();
    }

    public Task<List<FdDeviceCamerasGet_Result>> FdDeviceCamerasGetAsync(Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_device_cameras_get(@p_libraryid)";

        return this.Set<FdDeviceCamerasGet_Result>().FromSqlRaw(sql, p_libraryid).ToListAsync();
    }

    /// <summary>
    /// Same shape as FdDeviceCamerasGet, but calls fd_device_cameras_without_stations_get and maps
    /// its own result type. The two result types are separate, so their columns can differ.
    /// </summary>
    public List<FdDeviceCamerasWithoutStationsGet_Result> FdDeviceCamerasWithoutStationsGet(Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_device_cameras_without_stations_get(@p_libraryid)";

        return this.Set<FdDeviceCamerasWithoutStationsGet_Result>().FromSqlRaw(sql, p_libraryid).ToList();
    }

    public Task<List<FdDeviceCamerasWithoutStationsGet_Result>> FdDeviceCamerasWithoutStationsGetAsync(Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_device_cameras_without_stations_get(@p_libraryid)";

        return this.Set<FdDeviceCamerasWithoutStationsGet_Result>().FromSqlRaw(sql, p_libraryid).ToListAsync();
    }

    public int FdDeviceModify(int? pId, string pIp, int? pPort, string pLogin, string pPassword, Guid? pLibraryid, ref int? newId)
    {
        // Параметры
        NpgsqlParameter p_id = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId));
        NpgsqlParameter p_ip = new NpgsqlParameter("@p_ip", SqlNullIfEmpty(pIp));
        NpgsqlParameter p_port = new NpgsqlParameter("@p_port", SqlNullIfEmpty(pPort));
        NpgsqlParameter p_login = new NpgsqlParameter("@p_login", SqlNullIfEmpty(pLogin));
        NpgsqlParameter p_password = new NpgsqlParameter("@p_password", SqlNullIfEmpty(pPassword));
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        // Built with an object initializer because its direction has to be set. Its name, @new_id,
        // drops the p_ prefix used by the others and must match the placeholder in sql exactly.
        NpgsqlParameter p_newId = new NpgsqlParameter {
            ParameterName = "@new_id",
            Direction = System.Data.ParameterDirection.InputOutput,
            Value = SqlNullIfEmpty(newId),
            Size = int.MaxValue
        };

        const string sql = "SELECT * FROM public.fd_device_modify(@p_id, @p_ip, @p_port, @p_login, @p_password, @p_libraryid, @new_id)";

        var result = Database.ExecuteSqlRaw(sql, p_id, p_ip, p_port, p_login, p_password, p_libraryid, p_newId);

        // Must follow ExecuteSqlRaw. Reading p_newId before the command has run would only see the
        // value that was sent in.
        SqlRefResult<int?>(p_newId, ref newId);
        return result;
    }

    /// <summary>
    /// Single-argument command on fd_device_online_set. As with the other commands, its int result
    /// is the provider's affected-row count.
    /// </summary>
    public int FdDeviceOnlineSet(int? pDeviceid)
    {
        // Параметры
        NpgsqlParameter p_deviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid));

        const string sql = "SELECT * FROM public.fd_device_online_set(@p_deviceid)";

        return Database.ExecuteSqlRaw(sql, p_deviceid);
    }

    public Task<int> FdDeviceOnlineSetAsync(int? pDeviceid)
    {
        // Параметры
        NpgsqlParameter p_deviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid));

        const string sql = "SELECT * FROM public.fd_device_online_set(@p_deviceid)";

        return Database.ExecuteSqlRawAsync(sql, p_deviceid);
    }

    /// <summary>
    /// Sends the device id and processed id to fd_device_processed_id_set in that order. Both are
    /// nullable and pass through SqlNullIfEmpty like every other argument.
    /// </summary>
    public int FdDeviceProcessedIdSet(int? pDeviceid, int? pProcessedid)
    {
        // Параметры
        NpgsqlParameter p_deviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid));
        NpgsqlParameter p_processedid = new NpgsqlParameter("@p_processedid", SqlNullIfEmpty(pProcessedid));

        const string sql = "SELECT * FROM public.fd_device_processed_id_set(@p_deviceid, @p_processedid)";

        return Database.ExecuteSqlRaw(sql, p_deviceid, p_processedid);
    }

    /// <summary>
    /// Async twin of FdDeviceProcessedIdSet with identical SQL.
    /// </summary>
    public Task<int> FdDeviceProcessedIdSetAsync(int? pDeviceid, int? pProcessedid)
    {
        // Параметры
        NpgsqlParameter p_deviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid));
        NpgsqlParameter p_processedid = new NpgsqlParameter("@p_processedid", SqlNullIfEmpty(pProcessedid));

        const string sql = "SELECT * FROM public.fd_device_processed_id_set(@p_deviceid, @p_processedid)";

        return Database.ExecuteSqlRawAsync(sql, p_deviceid, p_processedid);
    }

    /// <summary>
    /// Reads fd_devices_get for one library id into FdDevicesGet_Result rows. The whole result is
    /// loaded into memory by ToList.
    /// </summary>
    public List<FdDevicesGet_Result> FdDevicesGet(Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_devices_get(@p_libraryid)";

        return this.Set<FdDevicesGet_Result>().FromSqlRaw(sql, p_libraryid).ToList();
    }

    public Task<List<FdDevicesGet_Result>> FdDevicesGetAsync(Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_devices_get(@p_libraryid)";

        return this.Set<FdDevicesGet_Result>().FromSqlRaw(sql, p_libraryid).ToListAsync();
    }

    /// <summary>
    /// Writes one entry through fd_log_add. pLogtype is a plain int? with no enum or range check
    /// here, so any value, negative or not, reaches the function unchanged.
    /// </summary>
    public int FdLogAdd(int? pDeviceid, int? pCameraid, int? pLogtype, string pMessage)
    {
        // Параметры
        NpgsqlParameter p_deviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid));
        NpgsqlParameter p_cameraid = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty(pCameraid));
        NpgsqlParameter p_logtype = new NpgsqlParameter("@p_logtype", SqlNullIfEmpty(pLogtype));
        NpgsqlParameter p_message = new NpgsqlParameter("@p_message", SqlNullIfEmpty(pMessage));

        const string sql = "SELECT * FROM public.fd_log_add(@p_deviceid, @p_cameraid, @p_logtype, @p_message)";

        return Database.ExecuteSqlRaw(sql, p_deviceid, p_cameraid, p_logtype, p_message);
    }

    /// <summary>
    /// Async twin of FdLogAdd. A caller that does not await it still holds the context until the
    /// insert completes.
    /// </summary>
    public Task<int> FdLogAddAsync(int? pDeviceid, int? pCameraid, int? pLogtype, string pMessage)
    {
        // Параметры
        NpgsqlParameter p_deviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid));
        NpgsqlParameter p_cameraid = new NpgsqlParameter("@p_cameraid", SqlNullIfEmpty(pCameraid));
        NpgsqlParameter p_logtype = new NpgsqlParameter("@p_logtype", SqlNullIfEmpty(pLogtype));
        NpgsqlParameter p_message = new NpgsqlParameter("@p_message", SqlNullIfEmpty(pMessage));

        const string sql = "SELECT * FROM public.fd_log_add(@p_deviceid, @p_cameraid, @p_logtype, @p_message)";

        return Database.ExecuteSqlRawAsync(sql, p_deviceid, p_cameraid, p_logtype, p_message);
    }

    /// <summary>
    /// Reads fd_reader_deleted_photo_ids_get for a library into FdReaderDeletedPhotoIdsGet_Result
    /// rows. Which rows count as deleted is decided entirely by the function.
    /// </summary>
    public List<FdReaderDeletedPhotoIdsGet_Result> FdReaderDeletedPhotoIdsGet(Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_reader_deleted_photo_ids_get(@p_libraryid)";

        return this.Set<FdReaderDeletedPhotoIdsGet_Result>().FromSqlRaw(sql, p_libraryid).ToList();
    }

    public Task<List<FdReaderDeletedPhotoIdsGet_Result>> FdReaderDeletedPhotoIdsGetAsync(Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_reader_deleted_photo_ids_get(@p_libraryid)";

        return this.Set<FdReaderDeletedPhotoIdsGet_Result>().FromSqlRaw(sql, p_libraryid).ToListAsync();
    }

    /// <summary>
    /// pPhoto is a byte[], which Npgsql binds as bytea. The whole array is sent as a single
    /// parameter value after going through SqlNullIfEmpty like the other arguments.
    /// </summary>
    public int FdReaderPhotoAdd(int? pReaderid, byte[] pPhoto)
    {
        // Параметры
        NpgsqlParameter p_readerid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));
        NpgsqlParameter p_photo = new NpgsqlParameter("@p_photo", SqlNullIfEmpty(pPhoto));

        const string sql = "SELECT * FROM public.fd_reader_photo_add(@p_readerid, @p_photo)";

        return Database.ExecuteSqlRaw(sql, p_readerid, p_photo);
    }

    /// <summary>
    /// Async twin of FdReaderPhotoAdd. The byte array is captured in the parameter before the task
    /// starts, so the caller should not modify it until the task completes.
    /// </summary>
    public Task<int> FdReaderPhotoAddAsync(int? pReaderid, byte[] pPhoto)
    {
        // Параметры
        NpgsqlParameter p_readerid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));
        NpgsqlParameter p_photo = new NpgsqlParameter("@p_photo", SqlNullIfEmpty(pPhoto));

        const string sql = "SELECT * FROM public.fd_reader_photo_add(@p_readerid, @p_photo)";

        return Database.ExecuteSqlRawAsync(sql, p_readerid, p_photo);
    }

    /// <summary>
    /// Returns a list even though it is keyed by one reader id. A reader with no photo gives an
    /// empty list, and more than one returned row would all be kept.
    /// </summary>
    public List<FdReaderPhotoByIdGet_Result> FdReaderPhotoByIdGet(int? pReaderid)
    {
        // Параметры
        NpgsqlParameter p_readerid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));

        const string sql = "SELECT * FROM public.fd_reader_photo_by_id_get(@p_readerid)";

        return this.Set<FdReaderPhotoByIdGet_Result>().FromSqlRaw(sql, p_readerid).ToList();
    }

    public Task<List<FdReaderPhotoByIdGet_Result>> FdReaderPhotoByIdGetAsync(int? pReaderid)
    {
        // Параметры
        NpgsqlParameter p_readerid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));

        const string sql = "SELECT * FROM public.fd_reader_photo_by_id_get(@p_readerid)";

        return this.Set<FdReaderPhotoByIdGet_Result>().FromSqlRaw(sql, p_readerid).ToListAsync();
    }

    /// <summary>
    /// Calls fd_reader_photo_delete for one reader id as a command. The int returned is an
    /// affected-row count, not a flag showing whether a photo existed.
    /// </summary>
    public int FdReaderPhotoDelete(int? pReaderid)
    {
        // Параметры
        NpgsqlParameter p_readerid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));

        const string sql = "SELECT * FROM public.fd_reader_photo_delete(@p_readerid)";

        return Database.ExecuteSqlRaw(sql, p_readerid);
    }

    public Task<int> FdReaderPhotoDeleteAsync(int? pReaderid)
    {
        // Параметры
        NpgsqlParameter p_readerid = new NpgsqlParameter("@p_readerid", SqlNullIfEmpty(pReaderid));

        const string sql = "SELECT * FROM public.fd_reader_photo_delete(@p_readerid)";

        return Database.ExecuteSqlRawAsync(sql, p_readerid);
    }

    /// <summary>
    /// Sends the start id and library id to fd_reader_photos_get in that order. This method does no
    /// paging or filtering of its own, so whatever range pStartid selects is decided by the
    /// function.
    /// </summary>
    public List<FdReaderPhotosGet_Result> FdReaderPhotosGet(int? pStartid, Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_startid = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid));
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_reader_photos_get(@p_startid, @p_libraryid)";

        return this.Set<FdReaderPhotosGet_Result>().FromSqlRaw(sql, p_startid, p_libraryid).ToList();
    }

    public Task<List<FdReaderPhotosGet_Result>> FdReaderPhotosGetAsync(int? pStartid, Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_startid = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid));
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_reader_photos_get(@p_startid, @p_libraryid)";

        return this.Set<FdReaderPhotosGet_Result>().FromSqlRaw(sql, p_startid, p_libraryid).ToListAsync();
    }

    /// <summary>
    /// Same two inputs and ordering as FdReaderPhotosGet, but calls fd_reader_with_photos_ids_get
    /// and maps the rows to FdReaderWithPhotosIdsGet_Result.
    /// </summary>
    public List<FdReaderWithPhotosIdsGet_Result> FdReaderWithPhotosIdsGet(int? pStartid, Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_startid = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid));
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_reader_with_photos_ids_get(@p_startid, @p_libraryid)";

        return this.Set<FdReaderWithPhotosIdsGet_Result>().FromSqlRaw(sql, p_startid, p_libraryid).ToList();
    }

    public Task<List<FdReaderWithPhotosIdsGet_Result>> FdReaderWithPhotosIdsGetAsync(int? pStartid, Guid? pLibraryid)
    {
        // Параметры
        NpgsqlParameter p_startid = new NpgsqlParameter("@p_startid", SqlNullIfEmpty(pStartid));
        NpgsqlParameter p_libraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        const string sql = "SELECT * FROM public.fd_reader_with_photos_ids_get(@p_startid, @p_libraryid)";

        return this.Set<FdReaderWithPhotosIdsGet_Result>().FromSqlRaw(sql, p_startid, p_libraryid).ToListAsync();
    }

    /// <summary>
    /// Looks up by the string pSn rather than a numeric id. The value goes through SqlNullIfEmpty
    /// before reaching fd_safe_keeper_camera_full_info_get.
    /// </summary>
    public List<FdSafeKeeperCameraFullInfoGet_Result> FdSafeKeeperCameraFullInfoGet(string pSn)
    {
        // Параметры
        NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));

        const string sql = "SELECT * FROM public.fd_safe_keeper_camera_full_info_get(@p_sn)";

        return this.Set<FdSafeKeeperCameraFullInfoGet_Result>().FromSqlRaw(sql, p_sn).ToList();
    }

    /// <summary>
    /// Async twin of FdSafeKeeperCameraFullInfoGet with the same SQL and result type.
    /// </summary>
    public Task<List<FdSafeKeeperCameraFullInfoGet_Result>> FdSafeKeeperCameraFullInfoGetAsync(string pSn)
    {
        // Параметры
        NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));

        const string sql = "SELECT * FROM public.fd_safe_keeper_camera_full_info_get(@p_sn)";

        return this.Set<FdSafeKeeperCameraFullInfoGet_Result>().FromSqlRaw(sql, p_sn).ToListAsync();
    }

    /// <summary>
    /// Synchronous read of fd_safe_keeper_camera_get by pSn into FdSafeKeeperCameraGet_Result. It
    /// is separate from the full-info query, so its result columns may differ.
    /// </summary>
    public List<FdSafeKeeperCameraGet_Result> FdSafeKeeperCameraGet(string pSn)
    {
        // Параметры
        NpgsqlParameter p_sn = new NpgsqlParameter("@p_sn", SqlNullIfEmpty(pSn));

        const string sql = "SELECT * FROM public.fd_safe_keeper_camera_get(@p_sn)";

        return this.Set<FdSafeKeeperCameraGet_Result>().FromSqlRaw(sql, p_sn).ToList();
    }
}
