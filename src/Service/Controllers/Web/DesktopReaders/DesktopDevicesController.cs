/*
 * Exposes REST endpoints for desktop reader workplaces, each a thin pass-through to an
 * AppDbContext stored-procedure wrapper whose result is turned into a list. Create, edit and
 * delete share one path. The request's master and slave DesktopReader are serialised by
 * EasyBookConfigWorker into two strings, CFG from both readers and CFG2 from the master's AFI
 * settings. Those strings go to WebDesktopDeviceModify with a mode number chosen by the HTTP verb.
 * Info_Get runs the reverse path, parsing the strings back into a Workplace, while
 * DesktopDeviceConfig_Get packs generated config bytes into a one-entry zip download.
 */
using Microsoft.AspNetCore.Mvc;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models;
using Service.Utils.EasyBookConfig;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.IdentityModel.Tokens;
using System.IO.Compression;
using Service.Controllers.Web.DesktopDevices.Models;
using AppDbContext = Service.Models.AppDbContext;

namespace Service.Controllers.Web.DesktopReaders
{
    /// <summary>
    /// Post, Put and Delete carry no Route of their own, so they share the bare api/DesktopDevices
    /// path and are told apart only by HTTP verb.
    /// </summary>
    [Permission(Role.Any)]
    [Route("api/DesktopDevices")]
    public class DesktopDevicesController : ApiController
    {
        public DesktopDevicesController(UserService userService) : base(userService) { }

        [HttpGet]
        [Route("Types")]
        [SwaggerOperation(Summary = "Получить типы настольных считывателей")]
        public List<AppDbContext.WebDesktopDevicesTypesGet_Result> Types_Get()
        {
            // Unlike List, History, Monitoring and Current, this query is not scoped by
            // UserContext.OwnerID.
            return AppDbContext.WebDesktopDevicesTypesGet().ToList();
        }

        [HttpGet]
        [Route("List")]
        [SwaggerOperation(Summary = "Получить список настольных считывателей")]
        public List<AppDbContext.WebDesktopDevicesGet_Result> List_Get(Guid? libraryID)
        {
            return AppDbContext.WebDesktopDevicesGet(libraryID, UserContext.OwnerID).ToList();
        }

        [HttpPost]
        [SwaggerOperation(Summary = "Добавить рабочее место из одного или нескольких настольных считывателей")]
        public Guid? DesktopDevice_Post([FromBody] WorkplaceDTO wp)
        {
            // deviceID starts as Guid.Empty and is returned as whatever WebDesktopDeviceModify
            // leaves in it through the ref parameter.
            Guid? deviceID = new Guid();
            string easybook_cfg_ser;
            string cfg2;

            // Each list wraps exactly one reader, and a missing slave still gives a one-element
            // list holding null. A null Workplace throws here, and a null master throws when its
            // AFI fields are read below.
            List<DesktopReader> listM = new List<DesktopReader> { wp.Workplace.DesktopReaderMaster };
            List<DesktopReader> listS = new List<DesktopReader> { wp.Workplace.DesktopReaderSlave };

            easybook_cfg_ser = EasyBookConfigWorker.FromStructToString(listM, listS);
            // CFG2 is built from the master reader alone, and the slave's AFI values are not used.
            cfg2 = EasyBookConfigWorker.FromEASStructToString(wp.Workplace.DesktopReaderMaster.AFI, wp.Workplace.DesktopReaderMaster.AFION, wp.Workplace.DesktopReaderMaster.AFIOFF);

            // Mode 1 with a null ID. Put sends 2 and Delete sends 0, both with the body's
            // DeviceID, and the remaining arguments are built the same way in all three.
            AppDbContext.WebDesktopDeviceModify(1, null, wp.Name, wp.TypeID,
                easybook_cfg_ser, cfg2, wp.LibraryID, ref deviceID);
            return deviceID;
        }

        [HttpPut]
        [SwaggerOperation(Summary = "Редактировать карточку рабочего места")]
        public Guid? DesktopDevice_Put([FromBody] WorkplaceDTO wp)
        {
            Guid? deviceID = new Guid();
            string easybook_cfg_ser;
            string cfg2;

            List<DesktopReader> listM = new List<DesktopReader> { wp.Workplace.DesktopReaderMaster };
            List<DesktopReader> listS = new List<DesktopReader> { wp.Workplace.DesktopReaderSlave };

            // Both config strings are rebuilt from the submitted readers exactly as in Post.
            easybook_cfg_ser = EasyBookConfigWorker.FromStructToString(listM, listS);
            cfg2 = EasyBookConfigWorker.FromEASStructToString(wp.Workplace.DesktopReaderMaster.AFI, wp.Workplace.DesktopReaderMaster.AFION,
                wp.Workplace.DesktopReaderMaster.AFIOFF);

            AppDbContext.WebDesktopDeviceModify(2, wp.DeviceID, wp.Name, wp.TypeID,
                easybook_cfg_ser, cfg2, wp.LibraryID, ref deviceID);
            return deviceID;
        }

        [HttpDelete]
        [SwaggerOperation(Summary = "Удалить рабочее место")]
        public Guid? DesktopDevice_Delete([FromBody] WorkplaceDTO wp)
        {
            Guid? deviceID = new Guid();
            string easybook_cfg_ser;
            string cfg2;

            // Delete reads the same WorkplaceDTO body, so the same Workplace and master-reader
            // preconditions apply here.
            List<DesktopReader> listM = new List<DesktopReader> { wp.Workplace.DesktopReaderMaster };
            List<DesktopReader> listS = new List<DesktopReader> { wp.Workplace.DesktopReaderSlave };

            easybook_cfg_ser = EasyBookConfigWorker.FromStructToString(listM, listS);
            cfg2 = EasyBookConfigWorker.FromEASStructToString(wp.Workplace.DesktopReaderMaster.AFI, wp.Workplace.DesktopReaderMaster.AFION,
                wp.Workplace.DesktopReaderMaster.AFIOFF);

            AppDbContext.WebDesktopDeviceModify(0, wp.DeviceID, wp.Name, wp.TypeID,
                easybook_cfg_ser, cfg2, wp.LibraryID, ref deviceID);
            return deviceID;
        }

        [HttpGet]
        [Route("History")]
        [SwaggerOperation(Summary = "Получить историю активности настольных считывателей")]
        public List<AppDbContext.WebDesktopDevicesHistoryGet_Result> History_Get(Guid? libraryID, int? sortID,
            int? sortDirection, int? rowsOnPage, int? rowsOffset)
        {
            // Sorting and paging values are forwarded untouched, and the controller applies no
            // defaults or validation.
            return AppDbContext.WebDesktopDevicesHistoryGet(libraryID, UserContext.OwnerID, 
                sortID, sortDirection, rowsOnPage, rowsOffset).ToList();
        }

        [HttpGet]
        [Route("Monitoring")]
        [SwaggerOperation(Summary = "Получить список мониторинга настольных считывателей")]
        public List<AppDbContext.WebDesktopDeviceMonitoringGet_Result> Monitoring_Get(Guid? deviceID, DateTime? selectedDate)
        {
            return AppDbContext.WebDesktopDeviceMonitoringGet(deviceID, selectedDate, UserContext.OwnerID).ToList();
        }

        [HttpGet]
        [Route("Current")]
        [SwaggerOperation(Summary = "Получить параметры текущего рабочего места")]
        public List<AppDbContext.WebDesktopDeviceCurrentGet_Result> CurrentDesktopDevice_Get(Guid? deviceID)
        {
            return AppDbContext.WebDesktopDeviceCurrentGet(deviceID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Rebuilds a workplace from device-row values supplied as query parameters rather than
        /// from a database read, so callers send the fields of a WebDesktopDevicesGet_Result such
        /// as CFG and CFG2. Returns an empty list when parsing yields nothing or no master reader,
        /// otherwise a single-element list.
        /// </summary>
        [HttpGet]
        [Route("Info")]
        [SwaggerOperation(Summary = "Получить информацию о рабочем месте")]
        public List<Workplace> Info_Get(Guid? id, string name, int isOnline, int typeCFGID, string typeCFGName, int typeID,
            string typeName, string cfg, string cfg2, Guid? libraryID)
        {
            EasyBookConfig config;
            AppDbContext.WebDesktopDevicesGet_Result desktopDevice = new AppDbContext.WebDesktopDevicesGet_Result();
            // Casting a null id or libraryID to Guid throws InvalidOperationException, so both are
            // effectively required.
            desktopDevice.ID = (Guid)id;
            desktopDevice.Name = name;
            desktopDevice.IsOnline = isOnline;
            desktopDevice.TypeCFGID = typeCFGID;
            desktopDevice.TypeCFGName = typeCFGName;
            desktopDevice.TypeID = typeID;
            desktopDevice.TypeName = typeName;
            desktopDevice.CFG = cfg;
            desktopDevice.CFG2 = cfg2;
            desktopDevice.LibraryID = (Guid)libraryID;

            Workplace result = EasyBookConfigWorker.FromStringToClass(desktopDevice.CFG, desktopDevice.CFG2);
            if (result == null)
                return new List<Workplace>();
            if (result.DesktopReaderMaster == null)
                return new List<Workplace>();

            config = new EasyBookConfig();
            // A second parse of CFG alone gives the EasyBookConfig structure whose reader type IDs
            // drive the lookups below.
            config = EasyBookConfigWorker.FromStringToStruct(desktopDevice.CFG);

            // The name from the query overwrites whatever name the parse gave the master reader.
            result.DesktopReaderMaster.Name = desktopDevice.Name;

            List<AppDbContext.WebDesktopDevicesTypesGet_Result> types = AppDbContext.WebDesktopDevicesTypesGet().ToList();
            // Config type IDs are shifted by one to match TypeCFGID, with 0 kept as 0, so
            // Main_ReaderPrim_TypeID 3 matches TypeCFGID 4. The master's match must also share the
            // device's TypeID. If nothing matches, the parsed ID and TypeCFGID are left as they
            // were.
            AppDbContext.WebDesktopDevicesTypesGet_Result readerType = types.Where(d => d.TypeCFGID == (config.Main_ReaderPrim_TypeID == 0 ? 0 : config.Main_ReaderPrim_TypeID + 1) &&
                                                                                   d.ID == desktopDevice.TypeID).FirstOrDefault();

            if (readerType != null && result.DesktopReaderMaster != null)
            {
                result.DesktopReaderMaster.ID = readerType.ID;
                result.DesktopReaderMaster.TypeCFGID = readerType.TypeCFGID;
            }

            // The slave is resolved only when a secondary reader type is set. It matches by
            // TypeCFGID alone and takes the first type row in the order the procedure returned
            // them.
            if (config.Main_ReaderSec_TypeID != 0)
            {
                readerType = types.Where(d => d.TypeCFGID == (config.Main_ReaderSec_TypeID == 0 ? 0 : config.Main_ReaderSec_TypeID + 1)).FirstOrDefault();
                if (readerType != null && result.DesktopReaderSlave != null)
                {
                    result.DesktopReaderSlave.ID = readerType.ID;
                    result.DesktopReaderSlave.TypeCFGID = readerType.TypeCFGID;
                }
            }
            return new List<Workplace>() { result };
        }

        [HttpGet]
        [Route("Config")]
        [SwaggerOperation(Summary = "Получить параметры текущего рабочего места")]
        public IActionResult DesktopDeviceConfig_Get(Guid? deviceID, string connectionString)
        {
            // The returned bytes become the single zip entry below.
            var data = EasyBookConfigWorker.CreateConfigData(deviceID, connectionString);
            using (var memoryStream = new MemoryStream())
            {
                // leaveOpen true keeps memoryStream usable after the archive is disposed. Disposal
                // writes the zip's central directory, so ToArray must run after this using block
                // ends.
                using (var zip = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
                {
                    var entry = zip.CreateEntry("easybook_rfid.cfg3", CompressionLevel.Optimal);

                    using (var entryStream = entry.Open())
                    {
                        entryStream.Write(data, 0, data.Length);
                    }
                }
                memoryStream.Position = 0;

                // The download is named easybook_rfid.cfg3.zip and holds one entry named
                // easybook_rfid.cfg3.
                return File(memoryStream.ToArray(),
                    "application/zip", "easybook_rfid.cfg3" + ".zip");
            }
        }
    }
}
