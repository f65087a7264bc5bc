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

    /// <summary>A safekeeper (vending, storage) station: a registered station with its sk_safekeepers row.</summary>
    async Task<(string Sn, Guid Id)> NewKeeper(TestUser user, string name = "Камера", int cellShift = 0)
    {
        var keeper = await NewStation(user, StationType(), name);
        using var db = service.Db();
        Save(db, new SkSafekeeper { Id = keeper.Id, DateCreated = DateTime.Now, CellsCount = 10, CellShift = cellShift, SafeKeeperTypeId = Save(db, new SkSafekeeperType { Name = "Камера" }).Id });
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
            LibBook Book(string code, string name, string authors, Guid library) => Save(db, new LibBook { BookCode = code, BookName = name, AuthorsName = authors, LibraryId = library, IsBook = 1, DateCreated = DateTime.Now });
            var section = Save(db, new BkBookCaseSection { Name = "Зал 1", LibraryId = user.LibraryId, DateCreated = DateTime.Now });
            var bookCase = Save(db, new BkBookCase { Name = "Стеллаж А", Coordinates = "1;2", LibraryId = user.LibraryId, BookCaseSectionId = section.Id, DateCreated = DateTime.Now });
            Save(db, new BkBookCase { Name = "Списан", LibraryId = user.LibraryId, BookCaseSectionId = section.Id, IsDeleted = true, DateCreated = DateTime.Now });
            var shelf = Save(db, new BkBookShelf { Name = "Полка 1", BookCaseId = bookCase.Id, DateCreated = DateTime.Now });
            Save(db, new BkBookShelf { Name = "Полка 2", BookCaseId = bookCase.Id, DateCreated = DateTime.Now });
            var cell = Save(db, new BkBookCell { Id = Guid.NewGuid(), Number = 3, BookShelfId = shelf.Id, DateCreated = DateTime.Now });
            (caseId, shelfId, cellId) = (bookCase.Id, shelf.Id, cell.Id);
            war = Book("B1", "Война и мир", "Толстой Л.Н.", user.LibraryId).Id;
            adventures = Book("B2", "Мир приключений", "Сборник", user.LibraryId).Id;
            Book("B3", "Мир без места", "Никто", user.LibraryId);
            var foreign = Book("B1", "Война и мир", "Толстой Л.Н.", stranger.LibraryId);
            var state = db.Set<BkBookState>().FirstOrDefault() ?? Save(db, new BkBookState { Name = "Возвращена" });
            foreach (var book in new[] { war, adventures })
                Save(db, new BkBook { BookId = book, CellId = cell.Id, StateId = state.Id, DateCreated = DateTime.Now });
        }
        await Post("BookShelvesEventAdd", new { SN = shelfSn, BookCode = "B4", BookName = "Анна Каренина", IsOnShelf = 1, TakesCount = 0 });

        var cases = await Post("BookCasesGet", new { SN = sn });
        Assert.Equal((caseId, "Стеллаж А", 2, "1;2"), cases.EnumerateArray().Select(c => (c.GetProperty("bookCaseID").GetInt32(), c.GetProperty("bookCaseName").GetString(),
            c.GetProperty("bookShelvesCount").GetInt32(), c.GetProperty("coordinates").GetString())).Single());

        var found = await Post("BookKeepingSearch", new { SN = sn, SearchString = "мир" });
        Assert.Equal(new[] { war, adventures }, found.EnumerateArray().Select(b => b.GetProperty("bookID").GetInt32()));
        Assert.Equal((cellId, 3, shelfId, "Полка 1", "Стеллаж А", "Зал 1"), (found[0].GetProperty("bookCellID").GetGuid(), found[0].GetProperty("bookCellNumber").GetInt32(),
            found[0].GetProperty("bookShelfID").GetInt32(), found[0].GetProperty("bookShelfName").GetString(), found[0].GetProperty("bookCaseName").GetString(), found[0].GetProperty("bookCaseSectionName").GetString()));
        var onShelf = (await Post("BookKeepingSearch", new { SN = sn, SearchString = "Каренина" })).EnumerateArray().Single();
        Assert.Equal(("Анна Каренина", "Умная полка"), (onShelf.GetProperty("bookName").GetString(), onShelf.GetProperty("smartShelfName").GetString()));

        var fullText = await Post("BookFullTextSearch", new { SN = sn, SearchString = "миром" });
        Assert.Equal(new[] { war, adventures }.Order(), fullText.EnumerateArray().Select(b => b.GetProperty("bookID").GetInt32()).Order());
        Assert.All(fullText.EnumerateArray(), b => Assert.True(b.GetProperty("rankValue").GetInt32() > 0));
        Assert.Equal("Толстой Л.Н.", fullText.EnumerateArray().Single(b => b.GetProperty("bookID").GetInt32() == war).GetProperty("authorsName").GetString());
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

        Assert.True((await Post("SmartShelfAllBooksOfflineSet", new { SN = sn })).GetBoolean());
        Assert.True((await Post("SmartShelfCountTakesReset", new { SN = sn })).GetBoolean());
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
        Assert.Equal((4.5m, 2), (rate2.GetProperty("bookRate").GetDecimal(), rate2.GetProperty("bookRateCount").GetInt32()));
        var none = (await Post("BookRate2Get", new { SN = sn, BookCode = "nothing" }))[0];
        Assert.Equal((JsonValueKind.Null, 0), (none.GetProperty("bookRate").ValueKind, none.GetProperty("bookRateCount").GetInt32()));
        using (var db = service.Db())
        {
            var book = db.Set<LibBook>().Single(b => b.LibraryId == user.LibraryId && b.BookCode == "R1");
            Assert.Equal("Оцениваемая", book.BookName);
            Assert.Equal(new[] { "Петров", "Сидоров" }, db.Set<RdrReader>().Where(r => r.OwnerId == user.OwnerId).OrderBy(r => r.RfidCode).Select(r => r.Name));
        }

        await Post("BooksCacheAddUpdate", new { SN = sn, BookCode = "C1" });
        await Post("BooksCacheAddUpdate", new { SN = sn, BookCode = "C2" });
        using (var db = service.Db())
        {
            db.Set<BkBooksCache>().Single(c => c.LibraryId == user.LibraryId && c.BookCode == "C1").IsChecked = true;
            db.SaveChanges();
        }
        await Post("BooksCacheAddUpdate", new { SN = sn, BookCode = "C1" });
        using (var db = service.Db())
            Assert.Equal(new[] { ("C1", false), ("C2", false) }, db.Set<BkBooksCache>().Where(c => c.LibraryId == user.LibraryId).OrderBy(c => c.BookCode).AsEnumerable().Select(c => (c.BookCode, c.IsChecked)));

        using (var db = service.Db())
        {
            var special = Save(db, new LibBook { BookCode = "SP1", BookName = "Новинка", AuthorsName = "Автор", Description = "Советуем", IsSpecial = true, IsBook = 1, LibraryId = user.LibraryId, DateCreated = DateTime.Now });
            Save(db, new LibBooksCover { BookId = special.Id, Cover = new byte[] { 1, 2 } });
            Save(db, new LibBook { BookCode = "SP2", BookName = "Чужая новинка", IsSpecial = true, IsBook = 1, LibraryId = stranger.LibraryId, DateCreated = DateTime.Now });
        }
        var specials = await Post("SpecialBooksGet", new { SN = sn });
        var only = specials.EnumerateArray().Single();
        Assert.Equal(("SP1", "Новинка", "Автор", "Советуем"), (only.GetProperty("bookCode").GetString(), only.GetProperty("bookName").GetString(),
            only.GetProperty("authorsName").GetString(), only.GetProperty("description").GetString()));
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
            master = Save(db, new SkMastersRfid { Rfid = "M1", LastName = "Мастер", OwnerId = user.OwnerId, DateCreated = DateTime.Now }).Id;
            foreignMaster = Save(db, new SkMastersRfid { Rfid = "M9", OwnerId = stranger.OwnerId, DateCreated = DateTime.Now }).Id;
        }

        var first = (await Post("VendingPutBook", new { SN = sn, CellNo = 1, BookCode = "V1", BookName = "Первая", MasterID = master })).GetInt32();
        var second = (await Post("VendingPutBook", new { SN = sn, CellNo = 2, BookCode = "V2", BookName = "Вторая", MasterID = master })).GetInt32();
        Assert.True(first > 0 && second > first);
        Assert.Equal(-2, (await Post("VendingPutBook", new { SN = sn, CellNo = 1, BookCode = "V3", MasterID = master })).GetInt32());
        Assert.Equal(-1, (await Post("VendingPutBook", new { SN = sn, CellNo = 3, BookCode = "V3", MasterID = foreignMaster })).GetInt32());
        Assert.Equal(-1, (await Post("VendingPutBook", new { SN = "unknown", CellNo = 3, BookCode = "V3", MasterID = master })).GetInt32());

        var books = await Post("VendingBooksGet", new { SN = sn });
        Assert.Equal(new[] { (first, 1, 21, "V1", "Первая"), (second, 2, 22, "V2", "Вторая") }, books.EnumerateArray().Select(b => (b.GetProperty("id").GetInt32(),
            b.GetProperty("cellNumber").GetInt32(), b.GetProperty("visualCellNo").GetInt32(), b.GetProperty("bookCode").GetString(), b.GetProperty("bookName").GetString())));
        Assert.Equal((id, master), (books[0].GetProperty("vendingStationID").GetGuid(), books[0].GetProperty("masterID").GetInt32()));

        await Post("VendingTakeBook", new { SN = sn, RecID = first, UserCode = "CARD1" });
        Assert.Equal(new[] { second }, (await Post("VendingBooksGet", new { SN = sn })).EnumerateArray().Select(b => b.GetProperty("id").GetInt32()));
        await Post("VendingCancel", new { SN = sn, RecID = second, MasterID = master });
        Assert.Equal(0, (await Post("VendingBooksGet", new { SN = sn })).GetArrayLength());
        using (var db = service.Db())
        {
            var taken = db.Set<SkVendingBook>().Single(v => v.VendingStationId == id);
            Assert.Equal((first, "CARD1"), (taken.Id, taken.UserCode));
            Assert.NotNull(taken.DateOut);
        }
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

        var a1 = (await Post("StoragePutThings", new { SN = sn, CellNo = 1, ReaderRFID = "CARD1", ReaderFIO = "Петров", DateOpen = opened })).GetInt32();
        var a2 = (await Post("StoragePutThings", new { SN = sn, CellNo = 2, ReaderRFID = "CARD2", ReaderFIO = "Сидоров" })).GetInt32();
        var b1 = (await Post("StoragePutThings", new { SN = snB, CellNo = 1, ReaderRFID = "CARD3" })).GetInt32();
        await Post("StoragePutThings", new { SN = strangerSn, CellNo = 1, ReaderRFID = "CARD9" });
        Assert.Equal(-2, (await Post("StoragePutThings", new { SN = sn, CellNo = 1, ReaderRFID = "CARD4" })).GetInt32());
        Assert.Equal(-1, (await Post("StoragePutThings", new { SN = "unknown", CellNo = 1, ReaderRFID = "CARD4" })).GetInt32());

        var cells = await Post("StorageOccupiedCellsGet", new { SN = sn });
        Assert.Equal(new[] { (a1, 1, "CARD1", "Петров"), (a2, 2, "CARD2", "Сидоров") }, cells.EnumerateArray().Select(c => (c.GetProperty("id").GetInt32(),
            c.GetProperty("cellNo").GetInt32(), c.GetProperty("readerRFID").GetString(), c.GetProperty("readerFIO").GetString())));
        Assert.Equal(opened, cells[0].GetProperty("dateOpen").GetDateTime());

        var library = await Post("StorageOccupiedCellsByLibraryGet", new { SN = snB });
        Assert.Equal(new[] { (a1, id, "Камера А"), (a2, id, "Камера А"), (b1, idB, "Камера Б") }, library.EnumerateArray().Select(c => (c.GetProperty("id").GetInt32(),
            c.GetProperty("safeKeeperId").GetGuid(), c.GetProperty("safeKeeperName").GetString())));

        await Post("StoragePickupThings", new { SN = sn, RecID = a1, DateClose = opened.AddHours(2) });
        await Post("StoragePickupThings", new { SN = strangerSn, RecID = a2 });
        Assert.Equal(new[] { a2 }, (await Post("StorageOccupiedCellsGet", new { SN = sn })).EnumerateArray().Select(c => c.GetProperty("id").GetInt32()));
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
        var library2 = new LibLibrary { Id = Guid.NewGuid(), Name = "Филиал", OwnerId = user.OwnerId, DateCreated = DateTime.Now };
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

        var got = (await Post("SafeKeeperGet", new { SN = masterSn })).EnumerateArray().Single();
        Assert.Equal((master, "Мастер 2", 16, keeperType, 0), (got.GetProperty("id").GetGuid(), got.GetProperty("name").GetString(),
            got.GetProperty("cellsCount").GetInt32(), got.GetProperty("safeKeeperTypeID").GetInt32(), got.GetProperty("cellShift").GetInt32()));
        var childs = (await Post("SafeKeeperChildsGet", new { SN = masterSn })).EnumerateArray().Single();
        Assert.Equal((child, childSn, "controller-Ведомая", 12, 8, 0, "Library"), (childs.GetProperty("id").GetGuid(), childs.GetProperty("serialNumber").GetString(),
            childs.GetProperty("controllerIP").GetString(), childs.GetProperty("cellShift").GetInt32(), childs.GetProperty("cellsCount").GetInt32(),
            childs.GetProperty("isOnline").GetInt32(), childs.GetProperty("libraryName").GetString()));
        Assert.Equal(3, (await Post("SafeKeepersCountGet", new { SN = childSn })).GetInt32());

        using (var db = service.Db())
        {
            SkMastersRfid Master(string rfid, string last, bool deleted, Guid? link) {
                var m = Save(db, new SkMastersRfid { Rfid = rfid, LastName = last, FirstName = "Иван", IsDeleted = deleted, OwnerId = user.OwnerId, DateCreated = DateTime.Now });
                if (link != null) Save(db, new SkSafekeepersMastersRfid { MasterRfidId = m.Id, SafeKeeperId = link.Value, DateCreated = DateTime.Now });
                return m;
            }
            Master("M1", "Антонов", false, master); Master("M2", "Борисов", true, master); Master("M3", "Чужой", false, child);
            var device = Save(db, new FdDevice { HardwareId = "HW-1", Ip = "registrar-host", Port = 8000, Login = "admin", Password = "pw", DateCreated = DateTime.Now, LibraryId = user.LibraryId });
            var camera = Save(db, new FdDeviceCamera { Name = "Камера", DeviceId = device.Id, ChannelNo = 2, Ip = "camera-host", Brightness = 50, Contrast = 40, Sharpness = 30, DateCreated = DateTime.Now });
            db.Set<MonStation>().Single(x => x.Id == master).DeviceCameraId = camera.Id;
            db.SaveChanges();
        }
        var masters = await Post("SafeKeeperMastersGet", new { SN = masterSn });
        Assert.Equal(new[] { ("M1", "Антонов", false), ("M2", "Борисов", true) }, masters.EnumerateArray().Select(m => (m.GetProperty("rfid").GetString(),
            m.GetProperty("lastName").GetString(), m.GetProperty("isDeleted").GetBoolean())));
        var cam = (await Post("SafeKeeperCameraGet", new { SN = masterSn })).EnumerateArray().Single();
        Assert.Equal(("HW-1", "registrar-host", 8000, "admin", 2, "camera-host", 50), (cam.GetProperty("hardwareID").GetString(), cam.GetProperty("ip").GetString(),
            cam.GetProperty("port").GetInt32(), cam.GetProperty("login").GetString(), cam.GetProperty("channelNo").GetInt32(), cam.GetProperty("cameraIP").GetString(), cam.GetProperty("brightness").GetInt32()));
        Assert.Equal(0, (await Post("SafeKeeperCameraGet", new { SN = childSn })).GetArrayLength());

        await Post("SafeKeeperLibraryModify", new { SN = childSn, LibraryID = library2.Id });
        await Post("SafeKeeperLibraryModify", new { SN = childSn, LibraryID = stranger.LibraryId });
        Assert.Equal("Филиал", (await Post("SafeKeeperChildsGet", new { SN = masterSn }))[0].GetProperty("libraryName").GetString());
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
            master = Save(db, new SkMastersRfid { Rfid = "M1", LastName = "Мастеров", FirstName = "Иван", OwnerId = user.OwnerId, DateCreated = DateTime.Now }).Id;
        }
        var t = new DateTime(2025, 5, 1, 12, 0, 0);
        await Post("SafeKeeperHistoryAdd", new { SN = sn, CellNumber = 1, EventTypeId = put, ReaderRFID = "CARD1", ReaderFIO = "Петров", EventDate = t });
        await Post("SafeKeeperHistoryAdd", new { SN = sn, CellNumber = 1, EventTypeId = take, ReaderRFID = "CARD1", ReaderFIO = "Петров", EventDate = t.AddHours(1) });
        await Post("SafeKeeperHistoryAdd", new { SN = sn, CellNumber = 2, EventTypeId = put, ReaderRFID = "CARD2", EventDate = t });
        await Post("SafeKeeperHistoryMasterAdd", new { SN = sn, CellNumber = 1, EventTypeId = put, MasterRfidId = master, EventDate = t });
        var history = await Post("SafeKeeperHistoryByCellNumberGet", new { SN = sn, Cell = 1 });
        Assert.Equal(new[] { (take, t.AddHours(1)), (put, t) }, history.EnumerateArray().Select(h => (h.GetProperty("eventTypeId").GetInt32(), h.GetProperty("dateCreated").GetDateTime())));
        Assert.Equal((id, "CARD1", "Петров"), (history[0].GetProperty("safeKeeperId").GetGuid(), history[0].GetProperty("readerRFID").GetString(), history[0].GetProperty("readerFIO").GetString()));
        using (var db = service.Db())
            Assert.Equal(("Мастеров Иван", 1, t), db.Set<SkHistoryMaster>().Where(h => h.SafeKeeperId == id).AsEnumerable().Select(h => (h.MasterRfidFio, h.CellNumber.Value, h.DateCreated)).Single());

        var r1 = (await Post("SafeKeeperReturnModify", new { SN = sn, CellNumber = 3, PatronCode = "CARD1", PatronName = "Петров", MasterCode = "M1" })).GetInt32();
        var r2 = (await Post("SafeKeeperReturnModify", new { SN = sn, CellNumber = 4, PatronCode = "CARD2", PatronName = "Сидоров" })).GetInt32();
        Assert.True(r1 > 0 && r2 > r1);
        Assert.Equal(-1, (await Post("SafeKeeperReturnModify", new { SN = sn, CellNumber = 5 })).GetInt32());
        foreach (var (code, name, ret) in new[] { ("B1", "Книга 1", r1), ("B2", "Книга 2", r1), ("B3", "Книга 3", r2) })
            await Post("SafeKeeperReturnBodyAdd", new { SN = sn, BookCode = code, BookName = name, ReturnID = ret });

        var returns = await Post("SafeKeeperReturnsGet", new { SN = sn });
        Assert.Equal(new[] { (r1, 3, "Петров", "CARD1"), (r2, 4, "Сидоров", "CARD2") }, returns.EnumerateArray().Select(r => (r.GetProperty("returnID").GetInt32(),
            r.GetProperty("cellNumber").GetInt32(), r.GetProperty("patronName").GetString(), r.GetProperty("patronCode").GetString())));
        (int, string, string)[] Bodies(JsonElement list) => list.EnumerateArray().Select(b => (b.GetProperty("returnID").GetInt32(), b.GetProperty("bookCode").GetString(), b.GetProperty("bookName").GetString())).ToArray();
        Assert.Equal(new[] { (r1, "B1", "Книга 1"), (r1, "B2", "Книга 2"), (r2, "B3", "Книга 3") }, Bodies(await Post("SafeKeeperReturnBodiesGet", new { SN = sn })));

        Assert.Equal(r1, (await Post("SafeKeeperReturnModify", new { SN = sn, ReturnID = r1, MasterCode = "M1" })).GetInt32());
        Assert.Equal(-1, (await Post("SafeKeeperReturnModify", new { SN = sn, ReturnID = r1 })).GetInt32());
        Assert.Equal(new[] { r2 }, (await Post("SafeKeeperReturnsGet", new { SN = sn })).EnumerateArray().Select(r => r.GetProperty("returnID").GetInt32()));
        Assert.Equal(new[] { (r2, "B3", "Книга 3") }, Bodies(await Post("SafeKeeperReturnBodiesGet", new { SN = sn })));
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
                var o = Save(db, new SkOrder { Number = number, CellNumber = 5, ReaderRfid = card, ReaderFio = "Читатель " + card, StateId = state1, SafeKeeperId = keeper, LoginId = user.LoginId, DateCreated = DateTime.Now });
                foreach (var book in books) Save(db, new SkOrderBody { OrderId = o.Id, BookRfid = book, BookInfo = "Книга " + book, DateCreated = DateTime.Now });
                return o;
            }
            (o1, o2) = (Order("N1", "CARD1", id, "BK1", "BK2").Id, Order("N2", "CARD2", id, "BK3").Id);
            Order("N3", "CARD1", other, "BK4");
        }

        var orders = await Post("OrdersBySafeKeeperGet", new { SN = sn });
        Assert.Equal(new[] { (o1, "N1", "CARD1", "Читатель CARD1"), (o2, "N2", "CARD2", "Читатель CARD2") }, orders.EnumerateArray().Select(o => (o.GetProperty("id").GetInt32(),
            o.GetProperty("number").GetString(), o.GetProperty("readerRFID").GetString(), o.GetProperty("readerFIO").GetString())));
        Assert.Equal((5, state1, "Иванова Анна"), (orders[0].GetProperty("cellNumber").GetInt32(), orders[0].GetProperty("stateId").GetInt32(), orders[0].GetProperty("modifierFIO").GetString()));
        Assert.Equal(new[] { o1 }, (await Post("OrdersByRfidCodeGet", new { SN = sn, RfidCode = "CARD1" })).EnumerateArray().Select(o => o.GetProperty("id").GetInt32()));

        await Post("OrderBookProcessedSet", new { BookRFID = "BK1", OrderID = o1 });
        await Post("OrderBookProcessedSet", new { BookRFID = "BK2", OrderID = o1 });
        await Post("OrderBookVerifiedSet", new { BookRFID = "BK1", OrderID = o1 });
        var bodies = await Post("OrdersBodiesBySafeKeeperGet", new { SN = sn });
        Assert.Equal(new[] { ("BK1", o1, "N1", true), ("BK2", o1, "N1", false), ("BK3", o2, "N2", false) }, bodies.EnumerateArray().Select(b => (b.GetProperty("bookRFID").GetString(),
            b.GetProperty("orderId").GetInt32(), b.GetProperty("orderNumber").GetString(), b.GetProperty("isVerified").GetBoolean())));
        Assert.Equal(("Книга BK1", "CARD1"), (bodies[0].GetProperty("bookInfo").GetString(), bodies[0].GetProperty("readerRFID").GetString()));
        Assert.NotEqual(JsonValueKind.Null, bodies[0].GetProperty("dateVerified").ValueKind);
        using (var db = service.Db())
            Assert.Equal(new[] { true, true, false }, db.Set<SkOrderBody>().Where(b => b.OrderId == o1 || b.OrderId == o2).OrderBy(b => b.Id).Select(b => b.IsProcessed));

        await Post("OrderStateModify", new { SN = sn, OrderID = o1, StateID = state2 });
        await Post("OrderStateModify", new { SN = otherSn, OrderID = o2, StateID = state2 });
        Assert.Equal(new[] { state2, state1 }, (await Post("OrdersBySafeKeeperGet", new { SN = sn })).EnumerateArray().Select(o => o.GetProperty("stateId").GetInt32()));
    }
}
