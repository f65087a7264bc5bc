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
}
