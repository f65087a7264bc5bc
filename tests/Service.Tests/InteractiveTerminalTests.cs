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
    static string S(JsonElement e, string name) => e.GetProperty(name).GetString();
    static int I(JsonElement e, string name) => e.GetProperty(name).GetInt32();
    static Guid G(JsonElement e, string name) => e.GetProperty(name).GetGuid();
    static bool B(JsonElement e, string name) => e.GetProperty(name).GetBoolean();

    static T Save<T>(AppDbContext db, T row) where T : class { db.Add(row); db.SaveChanges(); return row; }

    async Task<HttpResponseMessage> Call(string route, object body)
    {
        var response = await station.PostAsJsonAsync("api.svc/it/" + route, body);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return response;
    }

    async Task<JsonElement> Post(string route, object body) => await (await Call(route, body)).Content.ReadFromJsonAsync<JsonElement>();

    Task<JsonElement> Get(string route, string sn) => Post(route, new { SN = sn });

    static IEnumerable<T> Map<T>(JsonElement list, Func<JsonElement, T> select) => list.EnumerateArray().Select(select);

    async Task<JsonElement> One(string route, string sn) => (await Get(route, sn)).EnumerateArray().Single();

    async Task<int> Int(string route, object body) => (await Post(route, body)).GetInt32();

    async Task<string> Text(string route, object body) => await (await Call(route, body)).Content.ReadAsStringAsync();

    async Task<(string Sn, Guid Id)> NewStation(TestUser user, int typeId, string name = "Station")
    {
        var sn = "SN-" + Guid.NewGuid().ToString("N")[..12];
        var id = (await Post("StationAdd", new { SN = sn, LibraryID = user.LibraryId, TypeID = typeId, Name = name })).GetGuid();
        Assert.NotEqual(Guid.Empty, id);
        return (sn, id);
    }

    int StationType(string name = "Станция СО") { using var db = service.Db(); return Save(db, new MonStationType { Name = name }).Id; }

    async Task<(string Sn, Guid Id)> NewKeeper(TestUser user, string name = "Камера", int cellShift = 0)
    {
        var keeper = await NewStation(user, StationType(), name);
        using var db = service.Db();
        Save(db, new SkSafekeeper { Id = keeper.Id, CellsCount = 10, CellShift = cellShift, SafeKeeperTypeId = Save(db, new SkSafekeeperType { Name = "Камера" }).Id });
        return keeper;
    }

    [Fact]
    public async Task StationRegistersReadsItsInfoAndKeepsItsConfig()
    {
        var user = await service.NewUser();
        var type = StationType();
        var (sn, id) = await NewStation(user, type, "Холл");

        // the same SN registers again as the same station; an unknown library gives no station
        Assert.Equal(id, (await Post("StationAdd", new { SN = sn, LibraryID = user.LibraryId, TypeID = type, Name = "Другое" })).GetGuid());
        Assert.Equal(Guid.Empty, (await Post("StationAdd", new { SN = "SN-" + Guid.NewGuid(), LibraryID = Guid.NewGuid(), TypeID = type, Name = "x" })).GetGuid());

        var info = await One("StationInfoGet", sn);
        Assert.Equal((id, "Холл", type, user.LibraryId, "Library"), (G(info, "id"), S(info, "name"), I(info, "stationTypeID"), G(info, "libraryID"), S(info, "libraryName")));
        Assert.Equal(type, I(await One("StationTypeGet", sn), "stationTypeID"));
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
            Assert.Equal((s.LastUpdate, s.LastUpdate, null), (s.MonitorPart1, s.MonitorPart3, s.MonitorPart2));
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
                PeriodFrom = DateTime.Today.AddDays(-1), PeriodTo = DateTime.Today.AddDays(2)
            });
            var b1 = Banner("Первый", new byte[] { 1, 2, 255 });
            var b2 = Banner("Второй", null);
            var gone = Banner("Удалён", new byte[] { 9 }, deleted: true);
            var other = Banner("Чужой", new byte[] { 8 });
            foreach (var (banner, target) in new[] { (b1, id), (b2, id), (gone, id), (other, id2) })
                Save(db, new MonStationsBannersTask { BannerId = banner.Id, StationId = target, OwnerId = user.OwnerId });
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
        Assert.Equal(new[] { "Первый", "Второй" }, Map(banners, b => S(b, "Name")));
        Assert.Equal(10, I(banners[0], "Interval"));

        Assert.Equal("10;20", await Text("CoordinatesGet", new { SN = sn }));
        var stations = await Get("StationsWithCoordinatesGet", sn);
        Assert.Equal(new[] { (id, sn, "10;20"), (id2, sn2, "30;40") },
            Map(stations, s => (G(s, "stationID"), S(s, "sn"), S(s, "coordinates"))));
        Assert.DoesNotContain(stations.EnumerateArray(), s => G(s, "stationID") == foreign);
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
        Assert.Equal(new[] { "Часы работы?", "Где гардероб?" }, Map(templates, t => S(t, "questionText")));
        Assert.Equal(("С 9 до 21", 14), (S(templates[0], "answerText"), I(templates[0], "fontSize")));

        await Post("gpt/VoiceInteractionInsert", new { SN = sn, RequestText = "Когда открыто?", ResponseText = "С 9 до 21", SessionDuration = 3.5m, RFIDCode = "CARD1" });
        await Post("gpt/VoiceInteractionInsert", new { SN = sn, RequestText = "Погода?", ResponseText = "Не знаю", SessionDuration = 1.25m });
        using (var db = service.Db())
        {
            var rows = db.Set<GptVoiceInteraction>().Where(i => i.StationId == id).OrderBy(i => i.Id).ToList();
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

        var first = await Int("ReaderModify", new { SN = sn, OpID = 1, Name = "Петров", AbisCode = "A1", RfidCode = "CARD1", SerialNumber = "S1", Email = "p@x.ru" });
        var second = await Int("ReaderModify", new { SN = sn, OpID = 1, Name = "Сидоров", RfidCode = "CARD2" });
        Assert.True(first > 0 && second > first);
        Assert.Equal(-1, await Int("ReaderModify", new { SN = "unknown", OpID = 1, Name = "X" }));
        Assert.Equal(-1, await Int("ReaderModify", new { SN = strangerSn, OpID = 2, ReaderID = first, Name = "Чужой" }));
        using (var db = service.Db())
            Save(db, new RdrReaderPhoto { ReaderId = first, Photo = new byte[] { 7, 7 }, IsDeleted = false });

        var found = (await Post("ReaderInfoGet", new { SN = sn, RfidCode = "CARD1" })).EnumerateArray().Single();
        Assert.Equal((first, "Петров", "A1", "S1", "p@x.ru"), (I(found, "id"), S(found, "name"), S(found, "abisCode"), S(found, "serialNumber"), S(found, "email")));
        Assert.Equal(Convert.ToBase64String(new byte[] { 7, 7 }), S(found, "photo"));
        Assert.Equal(0, (await Post("ReaderInfoGet", new { SN = strangerSn, RfidCode = "CARD1" })).GetArrayLength());

        Assert.Equal(first, await Int("ReaderModify", new { SN = sn, OpID = 2, ReaderID = first, Name = "Петров П.", RfidCode = "CARD1", Email = "new@x.ru" }));
        var edited = (await Post("ReaderInfoGet", new { SN = sn, ID = first }))[0];
        Assert.Equal(("Петров П.", "new@x.ru", "CARD1"), (S(edited, "name"), S(edited, "email"), S(edited, "rfidCode")));

        // ReaderInfoUpdate: an existing card is updated, a new card makes a patron
        await Post("ReaderInfoUpdate", new { SN = sn, Rfid = "CARD2", Email = "s@x.ru", FontSizeID = 2, LangID = 1 });
        await Post("ReaderInfoUpdate", new { SN = sn, Rfid = "CARD3", Name = "Козлов", FontSizeID = 3 });

        var readers = (await Get("ReadersGet", sn)).EnumerateArray()
            .Select(r => (S(r, "name"), S(r, "email"), IntOrNull(r.GetProperty("fontSizeID")))).ToList();
        Assert.Equal(new[] { ("Козлов", (string)null, (int?)3), ("Петров П.", "new@x.ru", null), ("Сидоров", "s@x.ru", 2) }, readers);
        Assert.Equal(0, (await Get("ReadersGet", strangerSn)).GetArrayLength());
    }

    [Fact]
    public async Task BookCasesAndBookSearchInBookKeeping()
    {
        var user = await service.NewUser();
        var (sn, _) = await NewStation(user, StationType());
        var (shelfSn, _) = await NewStation(user, StationType(), "Умная полка");
        var stranger = await service.NewUser();
        int caseId, shelfId, war, adventures;
        Guid cellId;
        using (var db = service.Db())
        {
            LibBook Book(string code, string name, string authors, Guid library) => Save(db, new LibBook { BookCode = code, BookName = name, AuthorsName = authors, LibraryId = library, IsBook = 1 });
            var section = Save(db, new BkBookCaseSection { Name = "Зал 1", LibraryId = user.LibraryId });
            var bookCase = Save(db, new BkBookCase { Name = "Стеллаж А", Coordinates = "1;2", LibraryId = user.LibraryId, BookCaseSectionId = section.Id });
            Save(db, new BkBookCase { Name = "Списан", LibraryId = user.LibraryId, BookCaseSectionId = section.Id, IsDeleted = true });
            var shelf = Save(db, new BkBookShelf { Name = "Полка 1", BookCaseId = bookCase.Id });
            Save(db, new BkBookShelf { Name = "Полка 2", BookCaseId = bookCase.Id });
            var cell = Save(db, new BkBookCell { Id = Guid.NewGuid(), Number = 3, BookShelfId = shelf.Id });
            (caseId, shelfId, cellId) = (bookCase.Id, shelf.Id, cell.Id);
            war = Book("B1", "Война и мир", "Толстой Л.Н.", user.LibraryId).Id;
            adventures = Book("B2", "Мир приключений", "Сборник", user.LibraryId).Id;
            Book("B3", "Мир без места", "Никто", user.LibraryId);
            var foreign = Book("B1", "Война и мир", "Толстой Л.Н.", stranger.LibraryId);
            var state = db.Set<BkBookState>().FirstOrDefault() ?? Save(db, new BkBookState { Name = "Возвращена" });
            foreach (var book in new[] { war, adventures })
                Save(db, new BkBook { BookId = book, CellId = cell.Id, StateId = state.Id });
        }
        await Post("BookShelvesEventAdd", new { SN = shelfSn, BookCode = "B4", BookName = "Анна Каренина", IsOnShelf = 1, TakesCount = 0 });

        var cases = await Get("BookCasesGet", sn);
        Assert.Equal((caseId, "Стеллаж А", 2, "1;2"), Map(cases, c => (I(c, "bookCaseID"), S(c, "bookCaseName"), I(c, "bookShelvesCount"), S(c, "coordinates"))).Single());

        var found = await Post("BookKeepingSearch", new { SN = sn, SearchString = "мир" });
        Assert.Equal(new[] { war, adventures }, Map(found, b => I(b, "bookID")));
        Assert.Equal((cellId, 3, shelfId, "Полка 1", "Стеллаж А", "Зал 1"), (G(found[0], "bookCellID"), I(found[0], "bookCellNumber"), I(found[0], "bookShelfID"), S(found[0], "bookShelfName"), S(found[0], "bookCaseName"), S(found[0], "bookCaseSectionName")));
        var onShelf = (await Post("BookKeepingSearch", new { SN = sn, SearchString = "Каренина" })).EnumerateArray().Single();
        Assert.Equal(("Анна Каренина", "Умная полка"), (S(onShelf, "bookName"), S(onShelf, "smartShelfName")));

        var fullText = await Post("BookFullTextSearch", new { SN = sn, SearchString = "миром" });
        Assert.Equal(new[] { war, adventures }.Order(), Map(fullText, b => I(b, "bookID")).Order());
        Assert.All(fullText.EnumerateArray(), b => Assert.True(I(b, "rankValue") > 0));
        Assert.Equal(0, (await Post("BookFullTextSearch", new { SN = sn, SearchString = "миром", Rank = 1001 })).GetArrayLength());
    }

    [Fact]
    public async Task SmartShelfTracksBooksOnAndOffTheShelf()
    {
        var user = await service.NewUser();
        var (sn, id) = await NewStation(user, StationType(), "Умная полка");
        await Post("BookShelvesEventAdd", new { SN = sn, BookCode = "S1", BookName = "Первая", IsOnShelf = 1, TakesCount = 0 });
        await Post("BookShelvesEventAdd", new { SN = sn, BookCode = "S2", BookName = "Вторая", IsOnShelf = 1, TakesCount = 0 });
        await Post("BookShelvesEventAdd", new { SN = sn, BookCode = "S1", IsOnShelf = 0, TakesCount = 3 });

        (string, bool?, int)[] Stats()
        {
            using var db = service.Db();
            return db.Set<MonBookShelvesStat>().Where(x => x.StationId == id).Join(db.Set<LibBook>(), x => x.BookId, b => b.Id, (x, b) => new { b.BookCode, b.BookName, x.IsOnline, x.CountTakes })
                .OrderBy(x => x.BookCode).AsEnumerable().Select(x => (x.BookCode + " " + x.BookName, x.IsOnline, x.CountTakes)).ToArray();
        }
        Assert.Equal(new[] { ("S1 Первая", (bool?)false, 3), ("S2 Вторая", true, 0) }, Stats());

        Assert.True((await Get("SmartShelfAllBooksOfflineSet", sn)).GetBoolean());
        Assert.True((await Get("SmartShelfCountTakesReset", sn)).GetBoolean());
        Assert.Equal(new[] { ("S1 Первая", (bool?)false, 0), ("S2 Вторая", false, 0) }, Stats());
    }

    [Fact]
    public async Task BookRatingsCacheAndSpecialBooks()
    {
        var user = await service.NewUser();
        var (sn, _) = await NewStation(user, StationType());
        var stranger = await service.NewUser();
        var (strangerSn, _) = await NewStation(stranger, StationType());

        await Post("BookUserRatingAdd", new { SN = sn, BookCode = "R1", BookName = "Оцениваемая", UserCode = "CARD1", UserName = "Петров", Rate = 5, VolumeComplete = 100 });
        await Post("BookUserRatingAdd", new { SN = sn, BookCode = "R1", UserCode = "CARD2", UserName = "Сидоров", Rate = 4, VolumeComplete = 50 });
        await Post("BookUserRatingAdd", new { SN = strangerSn, BookCode = "R1", UserCode = "CARD9", Rate = 1 });

        Assert.Equal(4.5, (await Post("BookRateGet", new { SN = sn, BookCode = "R1" }))[0].GetProperty("bookRate").GetDouble());
        var rate2 = (await Post("BookRate2Get", new { SN = sn, BookCode = "R1" }))[0];
        Assert.Equal((4.5m, 2), (rate2.GetProperty("bookRate").GetDecimal(), I(rate2, "bookRateCount")));
        var none = (await Post("BookRate2Get", new { SN = sn, BookCode = "nothing" }))[0];
        Assert.Equal((JsonValueKind.Null, 0), (none.GetProperty("bookRate").ValueKind, I(none, "bookRateCount")));
        using (var db = service.Db()) // the book and the patrons were made from the codes
            Assert.Equal(new[] { "Петров", "Сидоров" }, db.Set<RdrReader>().Where(r => r.OwnerId == user.OwnerId).OrderBy(r => r.RfidCode).Select(r => r.Name));

        await Post("BooksCacheAddUpdate", new { SN = sn, BookCode = "C1" });
        await Post("BooksCacheAddUpdate", new { SN = sn, BookCode = "C2" });
        using (var db = service.Db())
            db.Set<BkBooksCache>().Where(c => c.LibraryId == user.LibraryId && c.BookCode == "C1").ExecuteUpdate(c => c.SetProperty(x => x.IsChecked, true));
        await Post("BooksCacheAddUpdate", new { SN = sn, BookCode = "C1" });
        using (var db = service.Db())
            Assert.Equal(new[] { ("C1", false), ("C2", false) }, db.Set<BkBooksCache>().Where(c => c.LibraryId == user.LibraryId).OrderBy(c => c.BookCode).AsEnumerable().Select(c => (c.BookCode, c.IsChecked)));

        using (var db = service.Db())
        {
            var special = Save(db, new LibBook { BookCode = "SP1", BookName = "Новинка", AuthorsName = "Автор", Description = "Советуем", IsSpecial = true, IsBook = 1, LibraryId = user.LibraryId });
            Save(db, new LibBooksCover { BookId = special.Id, Cover = new byte[] { 1, 2 } });
            Save(db, new LibBook { BookCode = "SP2", BookName = "Чужая новинка", IsSpecial = true, IsBook = 1, LibraryId = stranger.LibraryId });
        }
        var only = await One("SpecialBooksGet", sn);
        Assert.Equal(("SP1", "Новинка", "Автор", "Советуем"), (S(only, "bookCode"), S(only, "bookName"), S(only, "authorsName"), S(only, "description")));
        Assert.Equal(new byte[] { 1, 2 }, only.GetProperty("cover").GetBytesFromBase64());
    }

    [Fact]
    public async Task VendingPutsTakesAndCancelsBooks()
    {
        var user = await service.NewUser();
        var (sn, id) = await NewKeeper(user, "Мини-библиотека", cellShift: 20);
        var stranger = await service.NewUser();
        int master, foreignMaster;
        using (var db = service.Db())
        {
            master = Save(db, new SkMastersRfid { Rfid = "M1", LastName = "Мастер", OwnerId = user.OwnerId }).Id;
            foreignMaster = Save(db, new SkMastersRfid { Rfid = "M9", OwnerId = stranger.OwnerId }).Id;
        }

        var first = await Int("VendingPutBook", new { SN = sn, CellNo = 1, BookCode = "V1", BookName = "Первая", MasterID = master });
        var second = await Int("VendingPutBook", new { SN = sn, CellNo = 2, BookCode = "V2", BookName = "Вторая", MasterID = master });
        Assert.True(first > 0 && second > first);
        Assert.Equal(-2, await Int("VendingPutBook", new { SN = sn, CellNo = 1, BookCode = "V3", MasterID = master }));
        Assert.Equal(-1, await Int("VendingPutBook", new { SN = sn, CellNo = 3, BookCode = "V3", MasterID = foreignMaster }));
        Assert.Equal(-1, await Int("VendingPutBook", new { SN = "unknown", CellNo = 3, BookCode = "V3", MasterID = master }));

        var books = await Get("VendingBooksGet", sn);
        Assert.Equal(new[] { (first, 1, 21, "V1", "Первая"), (second, 2, 22, "V2", "Вторая") }, Map(books, b => (I(b, "id"), I(b, "cellNumber"), I(b, "visualCellNo"), S(b, "bookCode"), S(b, "bookName"))));
        Assert.Equal((id, master), (G(books[0], "vendingStationID"), I(books[0], "masterID")));

        await Post("VendingTakeBook", new { SN = sn, RecID = first, UserCode = "CARD1" });
        Assert.Equal(new[] { second }, Map(await Get("VendingBooksGet", sn), b => I(b, "id")));
        await Post("VendingCancel", new { SN = sn, RecID = second, MasterID = master });
        Assert.Equal(0, (await Get("VendingBooksGet", sn)).GetArrayLength());
        using (var db = service.Db())
            Assert.Equal((first, "CARD1", true), db.Set<SkVendingBook>().Where(v => v.VendingStationId == id).AsEnumerable().Select(v => (v.Id, v.UserCode, v.DateOut != null)).Single());
    }

    [Fact]
    public async Task StorageCellsArePutPickedUpAndListedPerStationAndLibrary()
    {
        var user = await service.NewUser();
        var (sn, id) = await NewKeeper(user, "Камера А");
        var (snB, idB) = await NewKeeper(user, "Камера Б");
        var stranger = await service.NewUser();
        var (strangerSn, _) = await NewKeeper(stranger);
        var opened = new DateTime(2025, 3, 1, 10, 0, 0);

        var a1 = await Int("StoragePutThings", new { SN = sn, CellNo = 1, ReaderRFID = "CARD1", ReaderFIO = "Петров", DateOpen = opened });
        var a2 = await Int("StoragePutThings", new { SN = sn, CellNo = 2, ReaderRFID = "CARD2", ReaderFIO = "Сидоров" });
        var b1 = await Int("StoragePutThings", new { SN = snB, CellNo = 1, ReaderRFID = "CARD3" });
        await Post("StoragePutThings", new { SN = strangerSn, CellNo = 1, ReaderRFID = "CARD9" });
        Assert.Equal(-2, await Int("StoragePutThings", new { SN = sn, CellNo = 1, ReaderRFID = "CARD4" }));
        Assert.Equal(-1, await Int("StoragePutThings", new { SN = "unknown", CellNo = 1, ReaderRFID = "CARD4" }));

        var cells = await Get("StorageOccupiedCellsGet", sn);
        Assert.Equal(new[] { (a1, 1, "CARD1", "Петров"), (a2, 2, "CARD2", "Сидоров") }, Map(cells, c => (I(c, "id"), I(c, "cellNo"), S(c, "readerRFID"), S(c, "readerFIO"))));
        Assert.Equal(opened, cells[0].GetProperty("dateOpen").GetDateTime());

        var library = await Get("StorageOccupiedCellsByLibraryGet", snB);
        Assert.Equal(new[] { (a1, id, "Камера А"), (a2, id, "Камера А"), (b1, idB, "Камера Б") }, Map(library, c => (I(c, "id"), G(c, "safeKeeperId"), S(c, "safeKeeperName"))));

        await Post("StoragePickupThings", new { SN = sn, RecID = a1, DateClose = opened.AddHours(2) });
        await Post("StoragePickupThings", new { SN = strangerSn, RecID = a2 });
        Assert.Equal(new[] { a2 }, Map(await Get("StorageOccupiedCellsGet", sn), c => I(c, "id")));
        using (var db = service.Db())
            Assert.Equal(opened.AddHours(2), db.Set<SkStorageCell>().Single(c => c.Id == a1).DateClose);
    }

    [Fact]
    public async Task SafeKeeperRegistersAndReadsItsChildsMastersCameraAndLibrary()
    {
        var user = await service.NewUser();
        var stranger = await service.NewUser();
        var stationType = StationType();
        int keeperType;
        var library2 = new LibLibrary { Id = Guid.NewGuid(), Name = "Филиал", OwnerId = user.OwnerId };
        using (var db = service.Db())
        {
            keeperType = Save(db, new SkSafekeeperType { Name = "Камера бронирования" }).Id;
            Save(db, library2);
        }
        string Sn() => "SK-" + Guid.NewGuid().ToString("N")[..12];
        object Keeper(string sn, string name, int cells, int shift = 0, Guid? parent = null, int? type = null) => new
        {
            SN = sn, LibraryID = user.LibraryId, StationTypeID = stationType, SafeKeeperTypeID = type ?? keeperType, Name = name,
            ParentID = parent, CellsCount = cells, CellsShift = shift, IpAddress = "keeper-host", ControllerIP = "controller-" + name
        };
        var (masterSn, childSn) = (Sn(), Sn());
        var master = (await Post("SafeKeeperAdd", Keeper(masterSn, "Мастер", 12))).GetGuid();
        var child = (await Post("SafeKeeperAdd", Keeper(childSn, "Ведомая", 8, 12, master))).GetGuid();
        Assert.Equal(master, (await Post("SafeKeeperAdd", Keeper(masterSn, "Снова", 1))).GetGuid());
        Assert.Equal(Guid.Empty, (await Post("SafeKeeperAdd", Keeper(Sn(), "Без типа", 1, type: -5))).GetGuid());
        Assert.NotEqual(Guid.Empty, (await Post("SafeKeeperModify", new { OpID = 1, SN = Sn(), Name = "Третья", CellsCount = 4, LibraryID = user.LibraryId, StationTypeID = stationType, SafeKeeperTypeID = keeperType })).GetGuid());
        Assert.Equal(master, (await Post("SafeKeeperModify", new { OpID = 2, SN = masterSn, Name = "Мастер 2", CellsCount = 16 })).GetGuid());

        var got = await One("SafeKeeperGet", masterSn);
        Assert.Equal((master, "Мастер 2", 16, keeperType, 0), (G(got, "id"), S(got, "name"), I(got, "cellsCount"), I(got, "safeKeeperTypeID"), I(got, "cellShift")));
        var childs = await One("SafeKeeperChildsGet", masterSn);
        Assert.Equal((child, childSn, "controller-Ведомая", 12, 8, 0, "Library"), (G(childs, "id"), S(childs, "serialNumber"), S(childs, "controllerIP"), I(childs, "cellShift"), I(childs, "cellsCount"), I(childs, "isOnline"), S(childs, "libraryName")));
        Assert.Equal(3, (await Get("SafeKeepersCountGet", childSn)).GetInt32());

        using (var db = service.Db())
        {
            SkMastersRfid Master(string rfid, string last, bool deleted, Guid? link) {
                var m = Save(db, new SkMastersRfid { Rfid = rfid, LastName = last, FirstName = "Иван", IsDeleted = deleted, OwnerId = user.OwnerId });
                if (link != null) Save(db, new SkSafekeepersMastersRfid { MasterRfidId = m.Id, SafeKeeperId = link.Value });
                return m;
            }
            Master("M1", "Антонов", false, master); Master("M2", "Борисов", true, master); Master("M3", "Чужой", false, child);
            var device = Save(db, new FdDevice { HardwareId = "HW-1", Ip = "registrar-host", Port = 8000, Login = "admin", Password = "pw", LibraryId = user.LibraryId });
            var camera = Save(db, new FdDeviceCamera { Name = "Камера", DeviceId = device.Id, ChannelNo = 2, Ip = "camera-host", Brightness = 50, Contrast = 40, Sharpness = 30 });
            db.Set<MonStation>().Single(x => x.Id == master).DeviceCameraId = camera.Id;
            db.SaveChanges();
        }
        var masters = await Get("SafeKeeperMastersGet", masterSn);
        Assert.Equal(new[] { ("M1", "Антонов", false), ("M2", "Борисов", true) }, Map(masters, m => (S(m, "rfid"), S(m, "lastName"), B(m, "isDeleted"))));
        var cam = await One("SafeKeeperCameraGet", masterSn);
        Assert.Equal(("HW-1", "registrar-host", 8000, "admin", 2, "camera-host", 50), (S(cam, "hardwareID"), S(cam, "ip"), I(cam, "port"), S(cam, "login"), I(cam, "channelNo"), S(cam, "cameraIP"), I(cam, "brightness")));
        Assert.Equal(0, (await Get("SafeKeeperCameraGet", childSn)).GetArrayLength());

        await Post("SafeKeeperLibraryModify", new { SN = childSn, LibraryID = library2.Id });
        await Post("SafeKeeperLibraryModify", new { SN = childSn, LibraryID = stranger.LibraryId });
        Assert.Equal("Филиал", S(await One("SafeKeeperChildsGet", masterSn), "libraryName"));
    }

    [Fact]
    public async Task SafeKeeperHistoryAndReturns()
    {
        var user = await service.NewUser();
        var (sn, id) = await NewKeeper(user);
        int put, take, master;
        using (var db = service.Db())
        {
            (put, take) = (Save(db, new SkEventType { Name = "Положил" }).Id, Save(db, new SkEventType { Name = "Забрал" }).Id);
            master = Save(db, new SkMastersRfid { Rfid = "M1", LastName = "Мастеров", FirstName = "Иван", OwnerId = user.OwnerId }).Id;
        }
        var t = new DateTime(2025, 5, 1, 12, 0, 0);
        await Post("SafeKeeperHistoryAdd", new { SN = sn, CellNumber = 1, EventTypeId = put, ReaderRFID = "CARD1", ReaderFIO = "Петров", EventDate = t });
        await Post("SafeKeeperHistoryAdd", new { SN = sn, CellNumber = 1, EventTypeId = take, ReaderRFID = "CARD1", ReaderFIO = "Петров", EventDate = t.AddHours(1) });
        await Post("SafeKeeperHistoryAdd", new { SN = sn, CellNumber = 2, EventTypeId = put, ReaderRFID = "CARD2", EventDate = t });
        await Post("SafeKeeperHistoryMasterAdd", new { SN = sn, CellNumber = 1, EventTypeId = put, MasterRfidId = master, EventDate = t });
        var history = await Post("SafeKeeperHistoryByCellNumberGet", new { SN = sn, Cell = 1 });
        Assert.Equal(new[] { (take, t.AddHours(1)), (put, t) }, Map(history, h => (I(h, "eventTypeId"), h.GetProperty("dateCreated").GetDateTime())));
        Assert.Equal((id, "CARD1", "Петров"), (G(history[0], "safeKeeperId"), S(history[0], "readerRFID"), S(history[0], "readerFIO")));
        using (var db = service.Db())
            Assert.Equal(("Мастеров Иван", 1, t), db.Set<SkHistoryMaster>().Where(h => h.SafeKeeperId == id).AsEnumerable().Select(h => (h.MasterRfidFio, h.CellNumber.Value, h.DateCreated)).Single());

        var r1 = await Int("SafeKeeperReturnModify", new { SN = sn, CellNumber = 3, PatronCode = "CARD1", PatronName = "Петров", MasterCode = "M1" });
        var r2 = await Int("SafeKeeperReturnModify", new { SN = sn, CellNumber = 4, PatronCode = "CARD2", PatronName = "Сидоров" });
        Assert.True(r1 > 0 && r2 > r1);
        Assert.Equal(-1, await Int("SafeKeeperReturnModify", new { SN = sn, CellNumber = 5 }));
        foreach (var (code, name, ret) in new[] { ("B1", "Книга 1", r1), ("B2", "Книга 2", r1), ("B3", "Книга 3", r2) })
            await Post("SafeKeeperReturnBodyAdd", new { SN = sn, BookCode = code, BookName = name, ReturnID = ret });

        var returns = await Get("SafeKeeperReturnsGet", sn);
        Assert.Equal(new[] { (r1, 3, "Петров", "CARD1"), (r2, 4, "Сидоров", "CARD2") }, Map(returns, r => (I(r, "returnID"), I(r, "cellNumber"), S(r, "patronName"), S(r, "patronCode"))));
        (int, string, string)[] Bodies(JsonElement list) => Map(list, b => (I(b, "returnID"), S(b, "bookCode"), S(b, "bookName"))).ToArray();
        Assert.Equal(new[] { (r1, "B1", "Книга 1"), (r1, "B2", "Книга 2"), (r2, "B3", "Книга 3") }, Bodies(await Get("SafeKeeperReturnBodiesGet", sn)));

        Assert.Equal(r1, await Int("SafeKeeperReturnModify", new { SN = sn, ReturnID = r1, MasterCode = "M1" }));
        Assert.Equal(-1, await Int("SafeKeeperReturnModify", new { SN = sn, ReturnID = r1 }));
        Assert.Equal(new[] { r2 }, Map(await Get("SafeKeeperReturnsGet", sn), r => I(r, "returnID")));
        Assert.Equal(new[] { (r2, "B3", "Книга 3") }, Bodies(await Get("SafeKeeperReturnBodiesGet", sn)));
        using (var db = service.Db())
            Assert.Equal(master, db.Set<SkReturn>().Single(r => r.Id == r1).MasterId);
    }

    [Fact]
    public async Task OrdersAtSafeKeeperAreReadAndMarked()
    {
        var user = await service.NewUser();
        var (sn, id) = await NewKeeper(user);
        var (otherSn, other) = await NewKeeper(user, "Другая");
        int state1, state2, o1, o2;
        using (var db = service.Db())
        {
            var login = db.Set<AuthLogin>().Single(l => l.Id == user.LoginId);
            (login.LastName, login.FirstName) = ("Иванова", "Анна");
            (state1, state2) = (Save(db, new SkOrderState { Name = "Новый" }).Id, Save(db, new SkOrderState { Name = "Готов" }).Id);
            SkOrder Order(string number, string card, Guid keeper, params string[] books)
            {
                var o = Save(db, new SkOrder { Number = number, CellNumber = 5, ReaderRfid = card, ReaderFio = "Читатель " + card, StateId = state1, SafeKeeperId = keeper, LoginId = user.LoginId });
                foreach (var book in books) Save(db, new SkOrderBody { OrderId = o.Id, BookRfid = book, BookInfo = "Книга " + book });
                return o;
            }
            (o1, o2) = (Order("N1", "CARD1", id, "BK1", "BK2").Id, Order("N2", "CARD2", id, "BK3").Id);
            Order("N3", "CARD1", other, "BK4");
        }

        var orders = await Get("OrdersBySafeKeeperGet", sn);
        Assert.Equal(new[] { (o1, "N1", "CARD1", "Читатель CARD1"), (o2, "N2", "CARD2", "Читатель CARD2") }, Map(orders, o => (I(o, "id"), S(o, "number"), S(o, "readerRFID"), S(o, "readerFIO"))));
        Assert.Equal((5, state1, "Иванова Анна"), (I(orders[0], "cellNumber"), I(orders[0], "stateId"), S(orders[0], "modifierFIO")));
        Assert.Equal(new[] { o1 }, Map(await Post("OrdersByRfidCodeGet", new { SN = sn, RfidCode = "CARD1" }), o => I(o, "id")));

        await Post("OrderBookProcessedSet", new { BookRFID = "BK1", OrderID = o1 });
        await Post("OrderBookProcessedSet", new { BookRFID = "BK2", OrderID = o1 });
        await Post("OrderBookVerifiedSet", new { BookRFID = "BK1", OrderID = o1 });
        var bodies = await Get("OrdersBodiesBySafeKeeperGet", sn);
        Assert.Equal(new[] { ("BK1", o1, "N1", true), ("BK2", o1, "N1", false), ("BK3", o2, "N2", false) }, Map(bodies, b => (S(b, "bookRFID"), I(b, "orderId"), S(b, "orderNumber"), B(b, "isVerified"))));
        Assert.Equal(("Книга BK1", "CARD1"), (S(bodies[0], "bookInfo"), S(bodies[0], "readerRFID")));
        Assert.NotEqual(JsonValueKind.Null, bodies[0].GetProperty("dateVerified").ValueKind);
        using (var db = service.Db())
            Assert.Equal(new[] { true, true, false }, db.Set<SkOrderBody>().Where(b => b.OrderId == o1 || b.OrderId == o2).OrderBy(b => b.Id).Select(b => b.IsProcessed));

        await Post("OrderStateModify", new { SN = sn, OrderID = o1, StateID = state2 });
        await Post("OrderStateModify", new { SN = otherSn, OrderID = o2, StateID = state2 });
        Assert.Equal(new[] { state2, state1 }, Map(await Get("OrdersBySafeKeeperGet", sn), o => I(o, "stateId")));
    }
}
