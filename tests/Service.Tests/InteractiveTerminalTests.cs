/*
 * Holds StationApiTests, a base class with HTTP and JSON helpers for the station routes under
 * api.svc/it, and InteractiveTerminalTests, which covers registration, config, events, banners,
 * voice templates, visitor photos and patrons. Every helper call goes through Call, which posts
 * JSON and asserts 200, so a bad status fails the test at the call site. Post parses the reply as
 * a JsonElement, and Get, One, Int and Text reshape that result. Rows are seeded and checked
 * through the fixture's Db() context with TestRows.Save. NewStation registers a station over the
 * API, and NewKeeper adds an SkSafekeeper row with the same id.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Service.Models.AppDbContext;
using Xunit;
using static Service.Tests.TestRows;

namespace Service.Tests;

/// <summary>
/// The station API (api.svc/it): anonymous, a station names itself by its serial number SN.
/// </summary>
public abstract class StationApiTests(ServiceFixture fixture)
{
    /// <summary>
    /// The shared fixture supplies database contexts, test users and the HTTP client.
    /// </summary>
    protected readonly ServiceFixture service = fixture;
    /// <summary>
    /// The client carries no user login, because stations name themselves by the SN in each body.
    /// </summary>
    protected readonly HttpClient station = fixture.CreateClient();

    /// <summary>
    /// For JSON numbers that may be null, such as fontSizeID.
    /// </summary>
    protected static int? IntOrNull(JsonElement e) => e.ValueKind == JsonValueKind.Null ? null : e.GetInt32();
    /// <summary>
    /// GetProperty throws on a missing name, so a property that is renamed or left out fails the
    /// test.
    /// </summary>
    protected static string StringOf(JsonElement e, string name) => e.GetProperty(name).GetString();
    protected static int IntOf(JsonElement e, string name) => e.GetProperty(name).GetInt32();
    protected static Guid GuidOf(JsonElement e, string name) => e.GetProperty(name).GetGuid();
    protected static bool BoolOf(JsonElement e, string name) => e.GetProperty(name).GetBoolean();

    protected async Task<HttpResponseMessage> Call(string route, object body)
    {
        var response = await station.PostAsJsonAsync("api.svc/it/" + route, body);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return response;
    }

    /// <summary>
    /// The reply must be a JSON body, or parsing throws.
    /// </summary>
    protected async Task<JsonElement> Post(string route, object body) => await (await Call(route, body)).Content.ReadFromJsonAsync<JsonElement>();

    /// <summary>
    /// Most station routes take only the SN, so the body is just { SN }.
    /// </summary>
    protected Task<JsonElement> Get(string route, string sn) => Post(route, new { SN = sn });

    /// <summary>
    /// Lazy projection. The Assert.Equal call that receives it enumerates it.
    /// </summary>
    protected static IEnumerable<T> Map<T>(JsonElement list, Func<JsonElement, T> select) => list.EnumerateArray().Select(select);

    /// <summary>
    /// Single throws unless the reply array holds exactly one element.
    /// </summary>
    protected async Task<JsonElement> One(string route, string sn) => (await Get(route, sn)).EnumerateArray().Single();

    protected async Task<int> Int(string route, object body) => (await Post(route, body)).GetInt32();

    /// <summary>
    /// Reads the body as plain text, for routes whose reply is a raw string such as a config or
    /// coordinates.
    /// </summary>
    protected async Task<string> Text(string route, object body) => await (await Call(route, body)).Content.ReadAsStringAsync();

    protected async Task<(string Sn, Guid Id)> NewStation(TestUser user, int typeId, string name = "Station")
    {
        // A random 12-character suffix keeps each station's SN unique.
        var sn = "SN-" + Guid.NewGuid().ToString("N")[..12];
        var id = (await Post("StationAdd", new { SN = sn, LibraryID = user.LibraryId, TypeID = typeId, Name = name })).GetGuid();
        Assert.NotEqual(Guid.Empty, id);
        return (sn, id);
    }

    /// <summary>
    /// Each call makes a new station type, so types never clash between tests.
    /// </summary>
    protected int StationType(string name = "Станция СО") { using var db = service.Db(); return Save(db, new MonStationType { Name = name }).Id; }

    /// <summary>
    /// The keeper row reuses the station's id, with 10 cells and its own new safekeeper type.
    /// </summary>
    protected async Task<(string Sn, Guid Id)> NewKeeper(TestUser user, string name = "Камера", int cellShift = 0)
    {
        var keeper = await NewStation(user, StationType(), name);
        using var db = service.Db();
        Save(db, new SkSafekeeper { Id = keeper.Id, CellsCount = 10, CellShift = cellShift, SafeKeeperTypeId = Save(db, new SkSafekeeperType { Name = "Камера" }).Id });
        return keeper;
    }

}

/// <summary>
/// Station API: station, voice assistant and patron jobs.
/// </summary>
[Collection("Service")]
public class InteractiveTerminalTests(ServiceFixture fixture) : StationApiTests(fixture)
{
    /// <summary>
    /// Checks that registration is idempotent by SN, that info is readable, and that the config is
    /// stored and overwritten.
    /// </summary>
    [Fact]
    public async Task StationRegistersReadsItsInfoAndKeepsItsConfig()
    {
        var user = await service.NewUser();
        var type = StationType();
        var (sn, id) = await NewStation(user, type, "Холл");

        // the same SN registers again as the same station; an unknown library gives no station
        Assert.Equal(id, (await Post("StationAdd", new { SN = sn, LibraryID = user.LibraryId, TypeID = type, Name = "Другое" })).GetGuid());
        // An unknown library id gives Guid.Empty rather than an error status.
        Assert.Equal(Guid.Empty, (await Post("StationAdd", new { SN = "SN-" + Guid.NewGuid(), LibraryID = Guid.NewGuid(), TypeID = type, Name = "x" })).GetGuid());

        var info = await One("StationInfoGet", sn);
        Assert.Equal((id, "Холл", type, user.LibraryId, "Library"), (GuidOf(info, "id"), StringOf(info, "name"), IntOf(info, "stationTypeID"), GuidOf(info, "libraryID"), StringOf(info, "libraryName")));
        Assert.Equal(type, IntOf(await One("StationTypeGet", sn), "stationTypeID"));
        // An unknown SN gives an empty array, not an error.
        Assert.Equal(0, (await Post("StationInfoGet", new { SN = "unknown" })).GetArrayLength());

        // Before any config is set the route answers 204, which Call would reject, so the station
        // client is used directly.
        Assert.Equal(HttpStatusCode.NoContent, (await station.PostAsJsonAsync("api.svc/it/StationConfigGet", new { SN = sn })).StatusCode);
        Assert.True((await Post("StationConfigSet", new { SN = sn, Config = "{\"volume\":5}" })).GetBoolean());
        // The config string comes back exactly as stored, not re-serialized.
        Assert.Equal("{\"volume\":5}", await Text("StationConfigGet", new { SN = sn }));
        await Post("StationConfigSet", new { SN = sn, Config = "{\"volume\":7}" });
        // The second Set replaced the first value.
        Assert.Equal("{\"volume\":7}", await Text("StationConfigGet", new { SN = sn }));
    }

    /// <summary>
    /// Records one-off, hourly and session events and a monitoring update, then reads session
    /// stats.
    /// </summary>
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
        await Post("StationEventAdd", new { SN = sn, EventID = hourly, Message = "h", IsHourType = true });
        // The two hourly posts end as one row with Count 4: the first, sent without a Count, adds
        // 1 and this one adds 3.
        await Post("StationEventAdd", new { SN = sn, EventID = hourly, Message = "h", Count = 3, IsHourType = true });
        // An event from an unknown SN still answers 200.
        await Post("StationEventAdd", new { SN = "unknown", EventID = single, Count = 1 });
        // session: seeded events 1 (authorization) and 3 (end of session, paired with its start)
        await Post("StationEventAdd", new { SN = sn, EventID = 1, UserCode = "R1" });
        await Post("StationEventAdd", new { SN = sn, EventID = 3, UserCode = "R1" });

        // Parts 1 and 3 are up and part 2 is down. MonitorPart1 and MonitorPart3 get the
        // LastUpdate time and MonitorPart2 stays null.
        Assert.True((await Post("StationStatesUpdate", new { SN = sn, Part1 = true, Part2 = false, Part3 = true })).GetBoolean());

        using (var db = service.Db())
        {
            var events = db.Set<MonStationsEventHistory>().Where(h => h.StationId == id).OrderBy(h => h.Id).ToList();
            Assert.Equal(new[] { "R1", "R2" }, events.Where(h => h.EventId == single).Select(h => h.UserCode));
            Assert.Equal(4, events.Single(h => h.EventId == hourly).Count);
            Assert.Equal(events.Single(h => h.EventId == 1).Id, events.Single(h => h.EventId == 3).PairId);

            var s = db.Set<MonStation>().Single(x => x.Id == id);
            Assert.NotNull(s.LastUpdate);
            Assert.Equal((s.LastUpdate, s.LastUpdate, null), (s.MonitorPart1, s.MonitorPart3, s.MonitorPart2));
            // The stored IP is the value IpAddressService reports for the current request host.
            Assert.Equal(new IpAddressService().GetCurrentIpAddress(), s.Ip);
            // The update adds exactly one monitoring row for this station.
            Assert.Equal(1, db.Set<MonStationsMonitoring>().Count(m => m.StationId == id));
        }
        // Stats come from the user-facing API through the user's client. The paired 1/3 events
        // make one session with a numeric average.
        var stats = await user.Client.GetFromJsonAsync<JsonElement>($"api/Stations/Stats?stationID={id}");
        Assert.Equal((JsonValueKind.Number, 1), (stats[0].GetProperty("avgSessionDurationSec").ValueKind, IntOf(stats[0], "sessionCount")));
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
            // Enabled banners valid from yesterday to the day after tomorrow, so today falls
            // inside their period.
            MonStationsBanner Banner(string name, byte[] image, bool deleted = false) => Save(db, new MonStationsBanner
            {
                Name = name, Image = image, IsDeleted = deleted, IsEnabled = true, Interval = 10, LoginId = user.LoginId,
                PeriodFrom = DateTime.Today.AddDays(-1), PeriodTo = DateTime.Today.AddDays(2)
            });
            var b1 = Banner("Первый", new byte[] { 1, 2, 255 });
            var b2 = Banner("Второй", null);
            var gone = Banner("Удалён", new byte[] { 9 }, deleted: true);
            var other = Banner("Чужой", new byte[] { 8 });
            // b1, b2 and the deleted banner target this station, and "Чужой" targets the second
            // station.
            foreach (var (banner, target) in new[] { (b1, id), (b2, id), (gone, id), (other, id2) })
                Save(db, new MonStationsBannersTask { BannerId = banner.Id, StationId = target, OwnerId = user.OwnerId });
            foreach (var (target, coordinates) in new[] { (id, "10;20"), (id2, "30;40") })
                db.Set<MonStation>().Single(x => x.Id == target).Coordinates = coordinates;
            db.SaveChanges();
        }

        var response = await Call("BannersGet", new { SN = sn });
        Assert.Equal("application/json", response.Content.Headers.ContentType.MediaType);
        var json = await response.Content.ReadAsStringAsync();
        // This route writes images as arrays of numbers rather than base64, and a null image as
        // [].
        Assert.Contains("\"Image\":[1,2,255]", json);
        Assert.Contains("\"Image\":[]", json);
        // Dates use the "\/Date(ms±zone)\/" form, and property names stay PascalCase.
        Assert.Matches("\"PeriodFrom\":\"\\\\/Date\\(\\d+[+-]?\\d*\\)\\\\/\"", json);
        var banners = JsonDocument.Parse(json).RootElement;
        // The deleted banner and the one aimed at the other station are left out.
        Assert.Equal(new[] { "Первый", "Второй" }, Map(banners, b => StringOf(b, "Name")));
        Assert.Equal(10, IntOf(banners[0], "Interval"));

        Assert.Equal("10;20", await Text("CoordinatesGet", new { SN = sn }));
        var stations = await Get("StationsWithCoordinatesGet", sn);
        Assert.Equal(new[] { (id, sn, "10;20"), (id2, sn2, "30;40") },
            Map(stations, s => (GuidOf(s, "stationID"), StringOf(s, "sn"), StringOf(s, "coordinates"))));
        Assert.DoesNotContain(stations.EnumerateArray(), s => GuidOf(s, "stationID") == foreign);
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
            // Creates a template and a separate link to one station. The link has its own IsActive
            // flag.
            GptVoiceResponseTemplate Template(string q, string a, bool active, Guid target, bool linkActive = true)
            {
                var t = Save(db, new GptVoiceResponseTemplate { LibraryId = user.LibraryId, QuestionText = q, AnswerText = a, IsActive = active, FontSize = 14, FontColor = "#000", BorderColor = "#fff" });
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
        // Only templates that are active and linked actively to this station are returned, so
        // "Старый", "Отвязан" and "Чужой" are left out.
        Assert.Equal(new[] { "Часы работы?", "Где гардероб?" }, Map(templates, t => StringOf(t, "questionText")));
        Assert.Equal(("С 9 до 21", 14), (StringOf(templates[0], "answerText"), IntOf(templates[0], "fontSize")));

        // The response equals the answer of the hours template, and the stored row is linked to
        // that template.
        await Post("gpt/VoiceInteractionInsert", new { SN = sn, RequestText = "Когда открыто?", ResponseText = "С 9 до 21", SessionDuration = 3.5m, RFIDCode = "CARD1" });
        // This response matches no template, so IsTemplateUsed is false and TemplateId is null.
        await Post("gpt/VoiceInteractionInsert", new { SN = sn, RequestText = "Погода?", ResponseText = "Не знаю", SessionDuration = 1.25m });
        using (var db = service.Db())
        {
            var rows = db.Set<GptVoiceInteraction>().Where(i => i.StationId == id).OrderBy(i => i.Id).ToList();
            // LibraryId is taken from the station's library, and the 3.5m duration is stored as
            // 3.5.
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
            var device = Save(db, new FdDevice { HardwareId = "HW", LibraryId = user.LibraryId });
            camera = Save(db, new FdDeviceCamera { Name = "Вход", DeviceId = device.Id }).Id;
            reader = Save(db, new RdrReader { Name = "Иванов", OwnerId = user.OwnerId }).Id;
        }

        // Photo and FullCadre are sent as number arrays and stored as byte arrays, one row each.
        Assert.True((await Post("VisitorPhotoAdd", new { CameraID = camera, ReaderID = reader, Age = 30, Emotion = 2, Sex = 1, Photo = new[] { 1, 2, 3 }, FullCadre = new[] { 4, 5 } })).GetBoolean());

        using (var db = service.Db())
        {
            var photo = db.Set<FdVisitorsPhoto>().Single(p => p.CameraId == camera);
            Assert.Equal(reader, photo.ReaderId);
            Assert.Equal(new byte[] { 1, 2, 3 }, photo.Photo);
            var values = db.Set<FdVisitorsValue>().Single(v => v.VisitorPhotoId == photo.Id);
            // Beard was not sent and is stored as 0.
            Assert.Equal((30, 2, 1, 0), (values.Age, values.Emotion, values.Sex, values.Beard));
            Assert.Equal(new byte[] { 4, 5 }, db.Set<FdVisitorsFullCadre>().Single(c => c.VisitorPhotoId == photo.Id).FullCadre);
        }
    }

    /// <summary>
    /// Creates, edits, reads and lists patrons, scoped to the station's owner.
    /// </summary>
    [Fact]
    public async Task PatronsAreAddedUpdatedReadAndListedPerOwner()
    {
        var user = await service.NewUser();
        var type = StationType();
        var (sn, _) = await NewStation(user, type);
        var stranger = await service.NewUser();
        var (strangerSn, _) = await NewStation(stranger, type);

        // OpID 1 creates a patron and returns its id. Later ids are larger.
        var first = await Int("ReaderModify", new { SN = sn, OpID = 1, Name = "Петров", AbisCode = "A1", RfidCode = "CARD1", SerialNumber = "S1", Email = "p@x.ru" });
        var second = await Int("ReaderModify", new { SN = sn, OpID = 1, Name = "Сидоров", RfidCode = "CARD2" });
        Assert.True(first > 0 && second > first);
        // An unknown SN gives -1.
        Assert.Equal(-1, await Int("ReaderModify", new { SN = "unknown", OpID = 1, Name = "X" }));
        // The stranger's station can't edit this owner's patron, so the call gives -1.
        Assert.Equal(-1, await Int("ReaderModify", new { SN = strangerSn, OpID = 2, ReaderID = first, Name = "Чужой" }));
        using (var db = service.Db())
            Save(db, new RdrReaderPhoto { ReaderId = first, Photo = new byte[] { 7, 7 }, IsDeleted = false });

        var found = (await Post("ReaderInfoGet", new { SN = sn, RfidCode = "CARD1" })).EnumerateArray().Single();
        Assert.Equal((first, "Петров", "A1", "S1", "p@x.ru"), (IntOf(found, "id"), StringOf(found, "name"), StringOf(found, "abisCode"), StringOf(found, "serialNumber"), StringOf(found, "email")));
        // The photo comes back as a base64 string.
        Assert.Equal(Convert.ToBase64String(new byte[] { 7, 7 }), StringOf(found, "photo"));
        // The same card looked up from the stranger's station finds nothing.
        Assert.Equal(0, (await Post("ReaderInfoGet", new { SN = strangerSn, RfidCode = "CARD1" })).GetArrayLength());

        // OpID 2 updates the patron found by ReaderID and returns that id.
        Assert.Equal(first, await Int("ReaderModify", new { SN = sn, OpID = 2, ReaderID = first, Name = "Петров П.", RfidCode = "CARD1", Email = "new@x.ru" }));
        // The lookup by ID instead of by RfidCode also works.
        var edited = (await Post("ReaderInfoGet", new { SN = sn, ID = first }))[0];
        Assert.Equal(("Петров П.", "new@x.ru", "CARD1"), (StringOf(edited, "name"), StringOf(edited, "email"), StringOf(edited, "rfidCode")));

        // ReaderInfoUpdate: an existing card is updated, a new card makes a patron
        await Post("ReaderInfoUpdate", new { SN = sn, Rfid = "CARD2", Email = "s@x.ru", FontSizeID = 2, LangID = 1 });
        // CARD2 gets its email and font size, and CARD3 becomes the new patron "Козлов".
        await Post("ReaderInfoUpdate", new { SN = sn, Rfid = "CARD3", Name = "Козлов", FontSizeID = 3 });

        var readers = (await Get("ReadersGet", sn)).EnumerateArray()
            .Select(r => (StringOf(r, "name"), StringOf(r, "email"), IntOrNull(r.GetProperty("fontSizeID")))).ToList();
        // The list comes back in name order, not creation order. Петров П. never set a font size,
        // so his is null.
        Assert.Equal(new[] { ("Козлов", (string)null, (int?)3), ("Петров П.", "new@x.ru", null), ("Сидоров", "s@x.ru", 2) }, readers);
        // The stranger's station sees none of this owner's patrons.
        Assert.Equal(0, (await Get("ReadersGet", strangerSn)).GetArrayLength());
    }

}
