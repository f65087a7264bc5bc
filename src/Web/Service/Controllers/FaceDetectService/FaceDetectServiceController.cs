/*
 * Exposes POST endpoints under api.svc/fd for a face-detection client to register and edit
 * recorders and cameras, bind cameras to stations, read reader photos, log messages and store
 * visitor photos. Most actions take a JSON body and forward its fields to one AppDbContext call,
 * then return the result rows as a list or a fixed true. AddCameraToStation and
 * DeviceCamerasByID_Get take plain parameters instead. Photo bytes travel as int arrays in both
 * directions, so JSON carries them as number lists rather than base64 strings. ReaderPhotoByID_Get
 * XORs the start of each photo before returning it.
 */
using Service.Controllers.Services.FaceDetectService.Models;
using Service.Models;
using Service.Models.AppDbContext;
using Swashbuckle.AspNetCore.Annotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Service.Core.Storage;

namespace Service.Controllers.Services.FaceDetect_Service
/// <summary>
/// Контроллер взаимодействия сервиса FaceDetect.Client с БД
/// </summary>
{

    /// <summary>
    /// No authentication is required for these actions, and each route is api.svc/fd/ followed by
    /// the action's own Route.
    /// </summary>
    [AllowAnonymous]
    [Route("api.svc/fd")]
    public class FaceDetectServiceController : ApiController
    {

        public FaceDetectServiceController(UserService userService) : base(userService)
        {
        }


        [HttpPost]
        [Route("AddCameraToStation")]
        [SwaggerOperation(Summary = "Привязать видеокамеру к станции самообслуживания")]
        public bool AddCameraToStation(string sn, int? cameraID)
        {

            // sn and cameraID have no [FromBody], so they bind from the query string or form
            // rather than the JSON body. A missing cameraID arrives as null.
            AppDbContext.FdAddCameraToStation(sn, cameraID);

            return true;
        }


        [HttpPost]
        [Route("DeviceCameraModify")]
        [SwaggerOperation(Summary = "Редактировать информацию о видеокамере")]
        public bool DeviceCameraModify([FromBody] FaceDetectDeviceCameraDTO c)
        {

            // All nine camera fields go to the call in this order, and any nullable field omitted
            // from the body is passed as null.
            AppDbContext.FdDeviceCameraModify(c.ID, c.Name, c.IPAddress, c.Brightness, c.Contrast, c.Sharpness, c.DeviceID, c.ChannelNo, c.IsActive);

            return true;
        }


        [HttpPost]
        [Route("DeviceCamerasByIDGet")]
        [SwaggerOperation(Summary = "Получить информацию о видеокамере по ID")]
        public List<FdDeviceCamerasByIdGet_Result> DeviceCamerasByID_Get(int? id)
        {

            // id has no [FromBody], so it binds from the query string or form. DeviceCameraByIDGet
            // runs the same query with the ID taken from a JSON body.
            return AppDbContext.FdDeviceCamerasByIdGet(id).ToList();
        }


        [HttpPost]
        [Route("DeviceCamerasGet")]
        [SwaggerOperation(Summary = "Получить список видеокамер по библиотеке")]
        public List<FdDeviceCamerasGet_Result> DeviceCameras_Get([FromBody] FaceDetectDeviceDTO d)
        {

            return AppDbContext.FdDeviceCamerasGet(d.LibraryID).ToList();
        }


        [HttpPost]
        [Route("DeviceCamerasWithoutStationsGet")]
        [SwaggerOperation(Summary = "Получить список видеокамер, не привязанных к станциям")]
        public List<FdDeviceCamerasWithoutStationsGet_Result> DeviceCamerasWithoutStations_Get([FromBody] FaceDetectDeviceDTO d)
        {

            return AppDbContext.FdDeviceCamerasWithoutStationsGet(d.LibraryID).ToList();
        }


        [HttpPost]
        [Route("DeviceModify")]
        [SwaggerOperation(Summary = "Редактировать информацию о регистраторе")]
        public int? DeviceModify([FromBody] FaceDetectDeviceDTO d)
        {

            // res starts at -1 and is passed by ref so the database call can write a result into
            // it. If the call leaves it untouched, the client receives -1.
            int? res = -1;
            AppDbContext.FdDeviceModify(d.ID, d.IP, d.Port, d.Login, d.Password, d.LibraryID, ref res);

            return res;
        }


        [HttpPost]
        [Route("DeviceOnlineSet")]
        [SwaggerOperation(Summary = "Установить статус регистратора онлайн")]
        public bool DeviceOnlineSet([FromBody] FaceDetectDeviceDTO d)
        {

            // Only DeviceID is read from the body; the other FaceDetectDeviceDTO fields are
            // ignored here.
            AppDbContext.FdDeviceOnlineSet(d.DeviceID);

            return true;
        }


        [HttpPost]
        [Route("DeviceProcessedIdSet")]
        [SwaggerOperation(Summary = "Установить последнюю обработанную запись по ID")]
        public bool DeviceProcessedIdSet([FromBody] FaceDetectDeviceDTO d)
        {

            // Only DeviceID and ProcessedID are read from the body.
            AppDbContext.FdDeviceProcessedIdSet(d.DeviceID, d.ProcessedID);

            return true;
        }


        [HttpPost]
        [Route("DeviceCameraByIDGet")]
        [SwaggerOperation(Summary = "Почучить список камер по ID регистратора")]
        public List<FdDeviceCamerasByIdGet_Result> DeviceCameraByIDGet([FromBody] FaceDetectDeviceDTO d)
        {

            // The camera lookup is keyed by the body's ID, not by DeviceID.
            return AppDbContext.FdDeviceCamerasByIdGet(d.ID).ToList();
        }


        [HttpPost]
        [Route("DevicesGet")]
        [SwaggerOperation(Summary = "Получить список регистраторов по библиотеке")]
        public List<FdDevicesGet_Result> Devices_Get([FromBody] FaceDetectDeviceDTO d)
        {

            return AppDbContext.FdDevicesGet(d.LibraryID).ToList();
        }


        [HttpPost]
        [Route("LogAdd")]
        [SwaggerOperation(Summary = "Добавить запись в лог")]
        public bool LogAdd([FromBody] FaceDetectLogDTO l)
        {

            // true only means the call returned; a failed insert surfaces as an exception.
            AppDbContext.FdLogAdd(l.DeviceID, l.CameraID, l.LogType, l.Message);

            return true;
        }


        [HttpPost]
        [Route("ReaderDeletedPhotoIdsGet")]
        [SwaggerOperation(Summary = "Получить список ID читателей, у которых удалены фотографии")]
        public List<FdReaderDeletedPhotoIdsGet_Result> ReaderDeletedPhotoIds_Get([FromBody] FaceDetectDeviceDTO d)
        {

            return AppDbContext.FdReaderDeletedPhotoIdsGet(d.LibraryID).ToList();
        }


        [HttpPost]
        [Route("ReaderPhotoByIDGet")]
        [SwaggerOperation(Summary = "Получить фото читателя по его ID")]
        public List<int[]> ReaderPhotoByID_Get([FromBody] FaceDetectVisitorDTO v)
        {

            // Only the Photo column of each result row is kept, and the loop below then changes
            // these byte arrays in place.
            List<byte[]> b = AppDbContext.FdReaderPhotoByIdGet(v.ReaderID).Select(r => r.Photo).ToList();

            foreach (byte[] data in b) {

                // Each photo must hold at least 1000 bytes, because the loop always runs to index
                // 999 and a shorter array throws IndexOutOfRangeException. Bytes from index 1000
                // onward are left as stored.
                for (int i = 0; i < 1000; i++) {

                    // XOR with 123 keeps every value within 0 to 255, for example 200 ^ 123 = 179
                    // and 0 ^ 123 = 123. Applying it twice restores the original byte.
                    data[i] = (byte)(Convert.ToInt32(data[i]) ^ 123);
                }

            }

            // Each byte is widened to int so the photos serialize as JSON number arrays, for
            // example 179 stays 179. A byte[] would serialize as a base64 string instead.
            return b.Select(g => g.Select(a => (int)a).ToArray()).ToList();
        }


        [HttpPost]
        [Route("ReaderPhotoDelete")]
        [SwaggerOperation(Summary = "Удалить фото читателя")]
        public bool ReaderPhotoDelete([FromBody] FaceDetectVisitorDTO v)
        {

            AppDbContext.FdReaderPhotoDelete(v.ReaderID);

            return true;
        }


        [HttpPost]
        [Route("ReaderPhotosGet")]
        [SwaggerOperation(Summary = "Получить новых читателей по последнему ID записи")]
        public List<FdReaderPhotosGet_Result> ReaderPhotos_Get([FromBody] FaceDetectLibraryDTO l)
        {

            // StartID and LibraryID go to the query in that order, the same pair that
            // ReaderWithPhotosIds_Get forwards.
            return AppDbContext.FdReaderPhotosGet(l.StartID, l.LibraryID).ToList();
        }


        [HttpPost]
        [Route("ReaderWithPhotosIdsGet")]
        [SwaggerOperation(Summary = "Получить новые ID фото и ID читателей по последнему ID записи")]
        public List<FdReaderWithPhotosIdsGet_Result> ReaderWithPhotosIds_Get([FromBody] FaceDetectLibraryDTO l)
        {

            return AppDbContext.FdReaderWithPhotosIdsGet(l.StartID, l.LibraryID).ToList();
        }


        [HttpPost]
        [Route("SafeKeeperCameraFullInfoGet")]
        [SwaggerOperation(Summary = "Получить полную информацию о видеокамере для камеры хранения и бронирования")]
        public List<FdSafeKeeperCameraFullInfoGet_Result> SafeKeeperCameraFullInfo_Get([FromBody] StationCameraDTO s)
        {

            // Stations are identified by their SN string rather than a numeric ID. The full-info
            // and short-info calls differ only in their result type.
            return AppDbContext.FdSafeKeeperCameraFullInfoGet(s.SN).ToList();
        }


        [HttpPost]
        [Route("SafeKeeperCameraGet")]
        [SwaggerOperation(Summary = "Получить краткую информацию о видеокамере для камеры хранения и бронирования")]
        public List<FdSafeKeeperCameraGet_Result> SafeKeeperCamera_Get([FromBody] StationCameraDTO s)
        {

            return AppDbContext.FdSafeKeeperCameraGet(s.SN).ToList();
        }


        [HttpPost]
        [Route("ServiceOnlineSet")]
        [SwaggerOperation(Summary = "Установить статус службы онлайн")]
        public bool ServiceOnlineSet([FromBody] FaceDetectServiceDTO s)
        {

            AppDbContext.FdServiceOnlineSet(s.LibraryID, s.Version);

            return true;
        }


        [HttpPost]
        [Route("StationCameraAddModify")]
        [SwaggerOperation(Summary = "Привязать видеокамеру к станции хранения и бронирования")]
        public bool StationCameraAddModify([FromBody] StationCameraDTO s)
        {

            // Both a new binding and a change to an existing one go through this single call with
            // SN and CameraID.
            AppDbContext.FdStationCameraAddModify(s.SN, s.CameraID);

            return true;
        }


        [HttpPost]
        [Route("StationCameraFullInfoGet")]
        [SwaggerOperation(Summary = "Получить полную информацию о видеокамере для станции самообслуживания")]
        public List<FdStationCameraFullInfoGet_Result> StationCameraFullInfo_Get([FromBody] StationCameraDTO s)
        {

            return AppDbContext.FdStationCameraFullInfoGet(s.SN).ToList();
        }


        [HttpPost]
        [Route("StationCameraGet")]
        [SwaggerOperation(Summary = "Получить краткую информацию о видеокамере для станции самообслуживания")]
        public List<FdStationCameraGet_Result> StationCamera_Get([FromBody] StationCameraDTO s)
        {

            return AppDbContext.FdStationCameraGet(s.SN).ToList();
        }


        [HttpPost]
        [Route("StationsGet")]
        [SwaggerOperation(Summary = "Получить список станций самообслуживания и видеокамер по библиотеке")]
        public List<FdStationsGet_Result> Stations_Get([FromBody] FaceDetectDeviceDTO d)
        {

            return AppDbContext.FdStationsGet(d.LibraryID).ToList();
        }


        [HttpPost]
        [Route("VisitorPhotoAdd")]
        [SwaggerOperation(Summary = "Добавить фото посетителя в БД")]
        public bool VisitorPhotoAdd([FromBody] FaceDetectVisitorDTO v)
        {

            // Photo and FullCadre arrive as int arrays, and each element is cast to byte. In the
            // default unchecked context a value above 255 keeps only its low 8 bits, so 300
            // becomes 44. A null array makes Select throw ArgumentNullException.
            AppDbContext.FdVisitorPhotoAdd(
                v.CameraID,
                v.ReaderID,
                v.Age,
                v.Attraction,
                v.Beard,
                v.Emotion,
                v.Eyes,
                v.Glasses,
                v.Mask,
                v.Mouth,
                v.Similarity,
                v.Race,
                v.Sex,
                v.Photo.Select(i => (byte)i).ToArray(),
                v.FullCadre.Select(i => (byte)i).ToArray()
            );

            return true;
        }
    }
}
