/*
 * Drives the face-detection routes under api.svc/fd with a client that sends no token, then checks
 * results through those routes and directly in the database. One test builds two recorders, their
 * cameras and their bindings to a plain station and a safekeeper station. The other seeds reader
 * photos and checks incremental reads, the masked photo read, deletions, and storing a visitor
 * photo. The library ids of two new users separate the data, and the second library is expected to
 * see none of the first one's rows.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class FaceDetectTests(ServiceFixture service)
{
    async Task<JsonElement> Post(HttpClient client, string url, object body = null)
    {
        // Every route is a POST. A missing body becomes an empty JSON object, and any non-success
        // status throws, so callers only see parsed results.
        var response = await client.PostAsJsonAsync("api.svc/fd/" + url, body ?? new { });
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    // A station (a safekeeper too when asked) of the library, with a new serial number
    string NewStation(Guid libraryId, bool safekeeper)
    {
        using var db = service.Db();
        // Reuses any existing station type, or creates one that is saved along with the station.
        var stationType = db.Set<MonStationType>().FirstOrDefault() ?? new MonStationType { Name = "Станция" };
        // The SN gets 10 random hex characters, so each call yields a fresh serial; the routes
        // look stations up by it.
        var station = new MonStation { Id = Guid.NewGuid(), Name = safekeeper ? "Камера хранения" : "Станция", Sn = "SN" + Guid.NewGuid().ToString("N")[..10], StationType = stationType, LibraryId = libraryId, DateCreated = DateTime.Now };
        db.Add(station);
        if (safekeeper)
            db.Add(new SkSafekeeper { Id = station.Id, DateCreated = DateTime.Now, SafeKeeperType = db.Set<SkSafekeeperType>().FirstOrDefault() ?? new SkSafekeeperType { Name = "Камера" } });
        db.SaveChanges();
        return station.Sn;
    }

    [Fact]
    public async Task RecordersCamerasAndStationBindings()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var fd = service.CreateClient();
        var lib = user.LibraryId;

        // DeviceModify without an id adds a recorder and answers its new id.
        var first = (await Post(fd, "DeviceModify", new { ip = "registrator-1", port = 8000, login = "admin", password = "p1", libraryID = lib })).GetInt32();
        var second = (await Post(fd, "DeviceModify", new { ip = "registrator-2", port = 8001, libraryID = lib })).GetInt32();
        // With a known id it edits that row and answers the same id. With an id that matches no
        // row it answers -1.
        Assert.Equal(second, (await Post(fd, "DeviceModify", new { id = second, ip = "registrator-2b", libraryID = lib })).GetInt32());
        Assert.Equal(-1, (await Post(fd, "DeviceModify", new { id = int.MaxValue, ip = "x", libraryID = lib })).GetInt32());
        await Post(fd, "DeviceOnlineSet", new { deviceID = first, libraryID = lib });
        await Post(fd, "DeviceProcessedIdSet", new { deviceID = first, processedID = 77, libraryID = lib });
        var devices = await Post(fd, "DevicesGet", new { libraryID = lib });
        // Only the first recorder had its processed id set, so the second reads 0. DeviceOnlineSet
        // gave the first a last-online time.
        Assert.Equal(new[] { (first, "registrator-1", 77), (second, "registrator-2b", 0) },
            devices.EnumerateArray().Select(d => (d.GetProperty("id").GetInt32(), d.GetProperty("ip").GetString(), d.GetProperty("lastProcessedId").GetInt32())));
        Assert.NotEqual(JsonValueKind.Null, devices[0].GetProperty("dateLastOnline").ValueKind);
        Assert.Empty((await Post(fd, "DevicesGet", new { libraryID = other.LibraryId })).EnumerateArray());

        foreach (var channel in new[] { 1, 2 })
            await Post(fd, "DeviceCameraModify", new { name = "Вход " + channel, ipAddress = "camera-" + channel, brightness = 50, deviceID = first, channelNo = channel, isActive = true });
        var cameras = (await Post(fd, "DeviceCamerasGet", new { libraryID = lib })).EnumerateArray().Select(c => c.GetProperty("id").GetInt32()).ToArray();
        Assert.Equal(2, cameras.Length);
        // This edit sends only name and contrast. The address camera-2 and channel 2 are expected
        // to survive, as the safekeeper full info below shows.
        await Post(fd, "DeviceCameraModify", new { id = cameras[1], name = "Выход", contrast = 40 });
        // A recorder's cameras come back with the recorder's ip, here registrator-1 for both.
        var byDevice = await Post(fd, "DeviceCameraByIDGet", new { id = first, libraryID = lib });
        Assert.Equal(new[] { ("Вход 1", "registrator-1"), ("Выход", "registrator-1") }, byDevice.EnumerateArray().Select(c => (c.GetProperty("name").GetString(), c.GetProperty("ip").GetString())));
        // Fetches the same list by id, passed in the query string instead of a JSON body.
        Assert.Equal(2, (await Post(fd, $"DeviceCamerasByIDGet?id={first}")).GetArrayLength());
        Assert.Empty((await Post(fd, "DeviceCamerasGet", new { libraryID = other.LibraryId })).EnumerateArray());
        // Both cameras count as unbound until the stations below take them.
        Assert.Equal(2, (await Post(fd, "DeviceCamerasWithoutStationsGet", new { libraryID = lib })).GetArrayLength());

        var stationSn = NewStation(lib, false);
        var keeperSn = NewStation(lib, true);
        // The plain station is bound through AddCameraToStation and the safekeeper through
        // StationCameraAddModify. Afterwards no camera is unbound.
        Assert.True((await Post(fd, $"AddCameraToStation?sn={stationSn}&cameraID={cameras[0]}")).GetBoolean());
        await Post(fd, "StationCameraAddModify", new { sn = keeperSn, cameraID = cameras[1] });
        Assert.Empty((await Post(fd, "DeviceCamerasWithoutStationsGet", new { libraryID = lib })).EnumerateArray());
        var stations = await Post(fd, "StationsGet", new { libraryID = lib });
        // Both sides are ordered by SN, so the check does not depend on the order StationsGet
        // returns.
        Assert.Equal(new[] { (keeperSn, cameras[1]), (stationSn, cameras[0]) }.OrderBy(s => s.Item1),
            stations.EnumerateArray().Select(s => (s.GetProperty("sn").GetString(), s.GetProperty("deviceCameraID").GetInt32())).OrderBy(s => s.Item1));

        var stationCamera = (await Post(fd, "StationCameraGet", new { sn = stationSn }))[0];
        // The station's camera reports its recorder's address, port and login, together with the
        // camera's own channel.
        Assert.Equal((cameras[0], "registrator-1", 8000, "admin", 1), (stationCamera.GetProperty("cameraID").GetInt32(), stationCamera.GetProperty("ip").GetString(),
            stationCamera.GetProperty("port").GetInt32(), stationCamera.GetProperty("login").GetString(), stationCamera.GetProperty("channelNo").GetInt32()));
        var stationFull = (await Post(fd, "StationCameraFullInfoGet", new { sn = stationSn }))[0];
        Assert.Equal(("camera-1", 50), (stationFull.GetProperty("cameraIP").GetString(), stationFull.GetProperty("brightness").GetInt32()));
        Assert.Equal(cameras[1], (await Post(fd, "SafeKeeperCameraGet", new { sn = keeperSn }))[0].GetProperty("cameraID").GetInt32());
        var keeperFull = (await Post(fd, "SafeKeeperCameraFullInfoGet", new { sn = keeperSn }))[0];
        // The contrast of 40 comes from the partial edit above.
        Assert.Equal(("camera-2", 40, 2), (keeperFull.GetProperty("cameraIP").GetString(), keeperFull.GetProperty("contrast").GetInt32(), keeperFull.GetProperty("channelNo").GetInt32()));
        // The plain station has no safekeeper row, so the safekeeper lookup is empty.
        Assert.Empty((await Post(fd, "SafeKeeperCameraGet", new { sn = stationSn })).EnumerateArray());

        // binding a self-service station through the safekeeper call changes nothing
        await Post(fd, "StationCameraAddModify", new { sn = stationSn, cameraID = cameras[1] });
        Assert.Equal(cameras[0], (await Post(fd, "StationCameraGet", new { sn = stationSn }))[0].GetProperty("cameraID").GetInt32());

        // ServiceOnlineSet and LogAdd both answer true; their effects are read straight from the
        // tables below.
        Assert.True((await Post(fd, "ServiceOnlineSet", new { libraryID = lib, version = "2.1" })).GetBoolean());
        Assert.True((await Post(fd, "LogAdd", new { deviceID = first, cameraID = cameras[0], logType = 2, message = "camera lost" })).GetBoolean());
        using var db = service.Db();
        // A single service row for the library holds the reported version.
        Assert.Equal("2.1", db.Set<MonService>().Single(s => s.LibraryId == lib).Version);
        db.Add(new MonServiceType { Name = "Другая служба" }); // тип службы FaceDetect не занял id, что выдаст счётчик
        db.SaveChanges();
        Assert.Equal("camera lost", db.Set<FdLog>().Single(l => l.DeviceId == first).Message);
    }

    [Fact]
    public async Task ReaderAndVisitorPhotos()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var fd = service.CreateClient();
        var lib = user.LibraryId;
        // 1200 bytes counting 0 to 255 and wrapping around. That is long enough for the 1000-byte
        // masking below to leave a 200-byte tail.
        var photo = Enumerable.Range(0, 1200).Select(i => (byte)i).ToArray();
        // Readers belong to the owner, not to a library. The routes below take the user's library
        // id and are expected to find them.
        RdrReader anna = new() { Name = "Анна", OwnerId = user.OwnerId, DateCreated = DateTime.Now }, boris = new() { Name = "Борис", OwnerId = user.OwnerId, DateCreated = DateTime.Now };
        var photos = new[] { new RdrReaderPhoto { Reader = anna, Photo = photo, DateCreated = DateTime.Now }, new RdrReaderPhoto { Reader = boris, Photo = photo, DateCreated = DateTime.Now } };
        // Saving the photos also saves both readers through the navigation, which gives both kinds
        // of row their ids.
        using (var db = service.Db()) { db.AddRange(photos); db.SaveChanges(); }

        // startID works as an exclusive lower bound on photo ids. One below the first photo's id
        // returns both photos; the first photo's id itself returns only the second.
        var ids = await Post(fd, "ReaderWithPhotosIdsGet", new { startID = photos[0].Id - 1, libraryID = lib });
        Assert.Equal(new[] { (photos[0].Id, anna.Id), (photos[1].Id, boris.Id) }, ids.EnumerateArray().Select(p => (p.GetProperty("id").GetInt32(), p.GetProperty("readerID").GetInt32())));
        var newer = await Post(fd, "ReaderPhotosGet", new { startID = photos[0].Id, libraryID = lib });
        var only = Assert.Single(newer.EnumerateArray());
        Assert.Equal("Борис", only.GetProperty("name").GetString());
        // The photo arrives as base64 and must match byte for byte.
        Assert.Equal(photo, only.GetProperty("photo").GetBytesFromBase64());
        Assert.Empty((await Post(fd, "ReaderPhotosGet", new { startID = 0, libraryID = other.LibraryId })).EnumerateArray());

        // This route answers an array whose first element is the photo as a JSON array of numbers.
        var byId = (await Post(fd, "ReaderPhotoByIDGet", new { readerID = anna.Id }))[0].EnumerateArray().Select(b => b.GetInt32()).ToArray();
        // Expected masking: each of the first 1000 bytes is XORed with 123, and the remaining 200
        // are unchanged.
        Assert.Equal(photo.Select((b, i) => i < 1000 ? b ^ 123 : b), byId);

        // No photo is marked deleted yet.
        Assert.Empty((await Post(fd, "ReaderDeletedPhotoIdsGet", new { libraryID = lib })).EnumerateArray());
        Assert.True((await Post(fd, "ReaderPhotoDelete", new { readerID = anna.Id })).GetBoolean());
        // фото Бориса заменено в api/Patrons/Photo: прежнее помечено удалённым, но у него есть новое — он не в списке удалённых
        Assert.True(await (await user.Client.PutAsJsonAsync("api/Patrons/Photo", new { PatronID = boris.Id, Photo = photo })).Content.ReadFromJsonAsync<bool>());
        // Only the reader whose photo was deleted without a replacement is listed.
        Assert.Equal(anna.Id, Assert.Single((await Post(fd, "ReaderDeletedPhotoIdsGet", new { libraryID = lib })).EnumerateArray()).GetProperty("readerID").GetInt32());
        // From startID 0, the library now has a single reader with a live photo.
        Assert.Equal(boris.Id, Assert.Single((await Post(fd, "ReaderWithPhotosIdsGet", new { startID = 0, libraryID = lib })).EnumerateArray()).GetProperty("readerID").GetInt32());
        Assert.Empty((await Post(fd, "ReaderPhotoByIDGet", new { readerID = anna.Id })).EnumerateArray());

        var device = (await Post(fd, "DeviceModify", new { ip = "registrator", port = 8000, libraryID = lib })).GetInt32();
        await Post(fd, "DeviceCameraModify", new { name = "Холл", deviceID = device, channelNo = 1 });
        var camera = (await Post(fd, "DeviceCamerasGet", new { libraryID = lib }))[0].GetProperty("id").GetInt32();
        // Photo bytes travel as JSON number arrays. One call fills three tables linked by the
        // visitor photo id, which the reads below follow.
        Assert.True((await Post(fd, "VisitorPhotoAdd", new { cameraID = camera, readerID = boris.Id, age = 30, sex = 1, similarity = 93, photo = new[] { 1, 2, 3 }, fullCadre = new[] { 4, 5 } })).GetBoolean());
        using (var db = service.Db())
        {
            var visitor = db.Set<FdVisitorsPhoto>().Single(v => v.CameraId == camera);
            Assert.Equal(boris.Id, visitor.ReaderId);
            Assert.Equal(new byte[] { 1, 2, 3 }, visitor.Photo);
            var values = db.Set<FdVisitorsValue>().Single(v => v.VisitorPhotoId == visitor.Id);
            Assert.Equal((30, 93), (values.Age, values.Similarity));
            Assert.Equal(new byte[] { 4, 5 }, db.Set<FdVisitorsFullCadre>().Single(v => v.VisitorPhotoId == visitor.Id).FullCadre);
        }
    }
}
