using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

/// <summary>
/// The station API (api.svc/it): anonymous, a station names itself by its serial number SN.
/// </summary>
[Collection("Service")]
public class InteractiveTerminalTests(ServiceFixture service)
{
    readonly HttpClient station = service.CreateClient();

    static int? IntOrNull(JsonElement e) => e.ValueKind == JsonValueKind.Null ? null : e.GetInt32();

    static T Save<T>(AppDbContext db, T row) where T : class { db.Add(row); db.SaveChanges(); return row; }

    async Task<HttpResponseMessage> Call(string route, object body)
    {
        var response = await station.PostAsJsonAsync("api.svc/it/" + route, body);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return response;
    }

    async Task<JsonElement> Post(string route, object body) => await (await Call(route, body)).Content.ReadFromJsonAsync<JsonElement>();

    async Task<string> Text(string route, object body) => await (await Call(route, body)).Content.ReadAsStringAsync();

    /// <summary>A station registered through StationAdd in the user's library.</summary>
    async Task<(string Sn, Guid Id)> NewStation(TestUser user, int typeId, string name = "Station")
    {
        var sn = "SN-" + Guid.NewGuid().ToString("N")[..12];
        var id = (await Post("StationAdd", new { SN = sn, LibraryID = user.LibraryId, TypeID = typeId, Name = name })).GetGuid();
        Assert.NotEqual(Guid.Empty, id);
        return (sn, id);
    }

    int StationType(string name = "Станция СО") { using var db = service.Db(); return Save(db, new MonStationType { Name = name }).Id; }

    [Fact]
    public async Task StationRegistersReadsItsInfoAndKeepsItsConfig()
    {
        var user = await service.NewUser();
        var type = StationType();
        var (sn, id) = await NewStation(user, type, "Холл");

        // the same SN registers again as the same station; an unknown library gives no station
        Assert.Equal(id, (await Post("StationAdd", new { SN = sn, LibraryID = user.LibraryId, TypeID = type, Name = "Другое" })).GetGuid());
        Assert.Equal(Guid.Empty, (await Post("StationAdd", new { SN = "SN-" + Guid.NewGuid(), LibraryID = Guid.NewGuid(), TypeID = type, Name = "x" })).GetGuid());

        var info = (await Post("StationInfoGet", new { SN = sn })).EnumerateArray().Single();
        Assert.Equal(id, info.GetProperty("id").GetGuid());
        Assert.Equal("Холл", info.GetProperty("name").GetString());
        Assert.Equal(type, info.GetProperty("stationTypeID").GetInt32());
        Assert.Equal(user.LibraryId, info.GetProperty("libraryID").GetGuid());
        Assert.Equal("Library", info.GetProperty("libraryName").GetString());
        Assert.Equal(type, (await Post("StationTypeGet", new { SN = sn }))[0].GetProperty("stationTypeID").GetInt32());
        Assert.Equal(0, (await Post("StationInfoGet", new { SN = "unknown" })).GetArrayLength());

        Assert.Equal(HttpStatusCode.NoContent, (await station.PostAsJsonAsync("api.svc/it/StationConfigGet", new { SN = sn })).StatusCode);
        Assert.True((await Post("StationConfigSet", new { SN = sn, Config = "{\"volume\":5}" })).GetBoolean());
        Assert.Equal("{\"volume\":5}", await Text("StationConfigGet", new { SN = sn }));
        await Post("StationConfigSet", new { SN = sn, Config = "{\"volume\":7}" });
        Assert.Equal("{\"volume\":7}", await Text("StationConfigGet", new { SN = sn }));
    }

    [Fact]
    public async Task StationEventsAndMonitoringAreRecorded()
    {
        var user = await service.NewUser();
        var (sn, id) = await NewStation(user, StationType());
        int single, hourly;
        using (var db = service.Db())
        {
            var type = Save(db, new MonEventType { Name = "Выдача" });
            single = Save(db, new MonEvent { Name = "Книга выдана", EventTypeId = type.Id }).Id;
            hourly = Save(db, new MonEvent { Name = "Посетители", EventTypeId = type.Id }).Id;
        }

        await Post("StationEventAdd", new { SN = sn, EventID = single, UserCode = "R1", Message = "a", Count = 1, IsHourType = false });
        await Post("StationEventAdd", new { SN = sn, EventID = single, UserCode = "R2", Message = "b", Count = 1, IsHourType = false });
        await Post("StationEventAdd", new { SN = sn, EventID = hourly, Message = "h", Count = 2, IsHourType = true });
        await Post("StationEventAdd", new { SN = sn, EventID = hourly, Message = "h", Count = 3, IsHourType = true });
        await Post("StationEventAdd", new { SN = "unknown", EventID = single, Count = 1 });

        Assert.True((await Post("StationStatesUpdate", new { SN = sn, Part1 = true, Part2 = false, Part3 = true })).GetBoolean());

        using (var db = service.Db())
        {
            var events = db.Set<MonStationsEventHistory>().Where(h => h.StationId == id).OrderBy(h => h.Id).ToList();
            Assert.Equal(new[] { "R1", "R2" }, events.Where(h => h.EventId == single).Select(h => h.UserCode));
            Assert.Equal(5, events.Single(h => h.EventId == hourly).Count);

            var s = db.Set<MonStation>().Single(x => x.Id == id);
            Assert.NotNull(s.LastUpdate);
            Assert.Equal(s.LastUpdate, s.MonitorPart1);
            Assert.Equal(s.LastUpdate, s.MonitorPart3);
            Assert.Null(s.MonitorPart2);
            Assert.Equal(new IpAddressService().GetCurrentIpAddress(), s.Ip);
            Assert.Equal(1, db.Set<MonStationsMonitoring>().Count(m => m.StationId == id));
        }
    }

    [Fact]
    public async Task BannersComeWithImageBytesAsNumbersAndStationsWithCoordinates()
    {
        var user = await service.NewUser();
        var type = StationType();
        var (sn, id) = await NewStation(user, type, "A");
        var (sn2, id2) = await NewStation(user, type, "B");
        var stranger = await service.NewUser();
        var (_, foreign) = await NewStation(stranger, type, "C");
        using (var db = service.Db())
        {
            MonStationsBanner Banner(string name, byte[] image, bool deleted = false) => Save(db, new MonStationsBanner
            {
                Name = name, Image = image, IsDeleted = deleted, IsEnabled = true, Interval = 10, LoginId = user.LoginId,
                DateCreated = DateTime.Now, PeriodFrom = DateTime.Today.AddDays(-1), PeriodTo = DateTime.Today.AddDays(2)
            });
            var b1 = Banner("Первый", new byte[] { 1, 2, 255 });
            var b2 = Banner("Второй", null);
            var gone = Banner("Удалён", new byte[] { 9 }, deleted: true);
            var other = Banner("Чужой", new byte[] { 8 });
            foreach (var (banner, target) in new[] { (b1, id), (b2, id), (gone, id), (other, id2) })
                Save(db, new MonStationsBannersTask { BannerId = banner.Id, StationId = target, OwnerId = user.OwnerId, DateCreated = DateTime.Now });
            foreach (var (target, coordinates) in new[] { (id, "10;20"), (id2, "30;40") })
                db.Set<MonStation>().Single(x => x.Id == target).Coordinates = coordinates;
            db.SaveChanges();
        }

        var response = await Call("BannersGet", new { SN = sn });
        Assert.Equal("application/json", response.Content.Headers.ContentType.MediaType);
        var json = await response.Content.ReadAsStringAsync();
        Assert.Contains("\"Image\":[1,2,255]", json);
        Assert.Contains("\"Image\":[]", json);
        Assert.Matches("\"PeriodFrom\":\"\\\\/Date\\(\\d+[+-]?\\d*\\)\\\\/\"", json);
        var banners = JsonDocument.Parse(json).RootElement;
        Assert.Equal(new[] { "Первый", "Второй" }, banners.EnumerateArray().Select(b => b.GetProperty("Name").GetString()));
        Assert.Equal(10, banners[0].GetProperty("Interval").GetInt32());

        Assert.Equal("10;20", await Text("CoordinatesGet", new { SN = sn }));
        var stations = await Post("StationsWithCoordinatesGet", new { SN = sn });
        Assert.Equal(new[] { (id, sn, "10;20"), (id2, sn2, "30;40") },
            stations.EnumerateArray().Select(s => (s.GetProperty("stationID").GetGuid(), s.GetProperty("sn").GetString(), s.GetProperty("coordinates").GetString())));
        Assert.DoesNotContain(stations.EnumerateArray(), s => s.GetProperty("stationID").GetGuid() == foreign);
    }

    [Fact]
    public async Task VoiceAssistantTemplatesAndInteractions()
    {
        var user = await service.NewUser();
        var type = StationType();
        var (sn, id) = await NewStation(user, type);
        var (_, id2) = await NewStation(user, type);
        int hours;
        using (var db = service.Db())
        {
            GptVoiceResponseTemplate Template(string q, string a, bool active, Guid target, bool linkActive = true)
            {
                var t = Save(db, new GptVoiceResponseTemplate { LibraryId = user.LibraryId, QuestionText = q, AnswerText = a, IsActive = active, FontSize = 14, FontColor = "#000", BorderColor = "#fff", DateCreated = DateTime.Now });
                Save(db, new GptVoiceTemplateStation { TemplateId = t.Id, StationId = target, IsActive = linkActive });
                return t;
            }
            hours = Template("Часы работы?", "С 9 до 21", true, id).Id;
            Template("Где гардероб?", "Внизу", true, id);
            Template("Старый", "Нет", false, id);
            Template("Отвязан", "Нет", true, id, linkActive: false);
            Template("Чужой", "Нет", true, id2);
        }

        var templates = await Post("gpt/ActiveTemplatesForStationGet", new { SN = sn });
        Assert.Equal(new[] { "Часы работы?", "Где гардероб?" }, templates.EnumerateArray().Select(t => t.GetProperty("questionText").GetString()));
        Assert.Equal("С 9 до 21", templates[0].GetProperty("answerText").GetString());
        Assert.Equal(14, templates[0].GetProperty("fontSize").GetInt32());

        await Post("gpt/VoiceInteractionInsert", new { SN = sn, RequestText = "Когда открыто?", ResponseText = "С 9 до 21", SessionDuration = 3.5m, RFIDCode = "CARD1" });
        await Post("gpt/VoiceInteractionInsert", new { SN = sn, RequestText = "Погода?", ResponseText = "Не знаю", SessionDuration = 1.25m });
        using (var db = service.Db())
        {
            var rows = db.Set<GptVoiceInteraction>().Where(i => i.StationId == id).OrderBy(i => i.Id).ToList();
            Assert.Equal(2, rows.Count);
            Assert.Equal((user.LibraryId, "Когда открыто?", 3.5, true, (int?)hours, "CARD1"),
                (rows[0].LibraryId, rows[0].RequestText, rows[0].SessionDuration, rows[0].IsTemplateUsed, rows[0].TemplateId, rows[0].RfidCode));
            Assert.Equal(("Не знаю", false, (int?)null), (rows[1].ResponseText, rows[1].IsTemplateUsed, rows[1].TemplateId));
        }
    }

    [Fact]
    public async Task VisitorPhotoIsStored()
    {
        var user = await service.NewUser();
        int camera, reader;
        using (var db = service.Db())
        {
            var device = Save(db, new FdDevice { HardwareId = "HW", DateCreated = DateTime.Now, LibraryId = user.LibraryId });
            camera = Save(db, new FdDeviceCamera { Name = "Вход", DeviceId = device.Id, DateCreated = DateTime.Now }).Id;
            reader = Save(db, new RdrReader { Name = "Иванов", OwnerId = user.OwnerId, DateCreated = DateTime.Now }).Id;
        }

        Assert.True((await Post("VisitorPhotoAdd", new { CameraID = camera, ReaderID = reader, Age = 30, Emotion = 2, Sex = 1, Photo = new[] { 1, 2, 3 }, FullCadre = new[] { 4, 5 } })).GetBoolean());

        using (var db = service.Db())
        {
            var photo = db.Set<FdVisitorsPhoto>().Single(p => p.CameraId == camera);
            Assert.Equal(reader, photo.ReaderId);
            Assert.Equal(new byte[] { 1, 2, 3 }, photo.Photo);
            var values = db.Set<FdVisitorsValue>().Single(v => v.VisitorPhotoId == photo.Id);
            Assert.Equal((30, 2, 1, 0), (values.Age, values.Emotion, values.Sex, values.Beard));
            Assert.Equal(new byte[] { 4, 5 }, db.Set<FdVisitorsFullCadre>().Single(c => c.VisitorPhotoId == photo.Id).FullCadre);
        }
    }

    [Fact]
    public async Task PatronsAreAddedUpdatedReadAndListedPerOwner()
    {
        var user = await service.NewUser();
        var type = StationType();
        var (sn, _) = await NewStation(user, type);
        var stranger = await service.NewUser();
        var (strangerSn, _) = await NewStation(stranger, type);

        var first = (await Post("ReaderModify", new { SN = sn, OpID = 1, Name = "Петров", AbisCode = "A1", RfidCode = "CARD1", SerialNumber = "S1", Email = "p@x.ru" })).GetInt32();
        var second = (await Post("ReaderModify", new { SN = sn, OpID = 1, Name = "Сидоров", RfidCode = "CARD2" })).GetInt32();
        Assert.True(first > 0 && second > first);
        Assert.Equal(-1, (await Post("ReaderModify", new { SN = "unknown", OpID = 1, Name = "X" })).GetInt32());
        Assert.Equal(-1, (await Post("ReaderModify", new { SN = strangerSn, OpID = 2, ReaderID = first, Name = "Чужой" })).GetInt32());
        using (var db = service.Db())
            Save(db, new RdrReaderPhoto { ReaderId = first, Photo = new byte[] { 7, 7 }, IsDeleted = false, DateCreated = DateTime.Now });

        var found = (await Post("ReaderInfoGet", new { SN = sn, RfidCode = "CARD1" })).EnumerateArray().Single();
        Assert.Equal((first, "Петров", "A1", "S1", "p@x.ru"), (found.GetProperty("id").GetInt32(), found.GetProperty("name").GetString(),
            found.GetProperty("abisCode").GetString(), found.GetProperty("serialNumber").GetString(), found.GetProperty("email").GetString()));
        Assert.Equal(Convert.ToBase64String(new byte[] { 7, 7 }), found.GetProperty("photo").GetString());
        Assert.Equal(0, (await Post("ReaderInfoGet", new { SN = strangerSn, RfidCode = "CARD1" })).GetArrayLength());

        Assert.Equal(first, (await Post("ReaderModify", new { SN = sn, OpID = 2, ReaderID = first, Name = "Петров П.", RfidCode = "CARD1", Email = "new@x.ru" })).GetInt32());
        var edited = (await Post("ReaderInfoGet", new { SN = sn, ID = first }))[0];
        Assert.Equal(("Петров П.", "new@x.ru", "CARD1"), (edited.GetProperty("name").GetString(), edited.GetProperty("email").GetString(), edited.GetProperty("rfidCode").GetString()));

        // ReaderInfoUpdate: an existing card is updated, a new card makes a patron
        await Post("ReaderInfoUpdate", new { SN = sn, Rfid = "CARD2", Email = "s@x.ru", FontSizeID = 2, LangID = 1 });
        await Post("ReaderInfoUpdate", new { SN = sn, Rfid = "CARD3", Name = "Козлов", FontSizeID = 3 });

        var readers = (await Post("ReadersGet", new { SN = sn })).EnumerateArray()
            .Select(r => (r.GetProperty("name").GetString(), r.GetProperty("email").GetString(), IntOrNull(r.GetProperty("fontSizeID")))).ToList();
        Assert.Equal(new[] { ("Козлов", (string)null, (int?)3), ("Петров П.", "new@x.ru", null), ("Сидоров", "s@x.ru", 2) }, readers);
        Assert.Equal(0, (await Post("ReadersGet", new { SN = strangerSn })).GetArrayLength());
    }
}
