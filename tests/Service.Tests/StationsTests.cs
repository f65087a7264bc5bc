/*
 * Integration tests drive the station and smart-shelf HTTP API through clients from the shared
 * ServiceFixture. Rows are seeded in two ways: directly through the fixture's database context, or
 * through the station-facing api.svc endpoints. Each test makes fresh users with NewUser, builds
 * stations in their libraries with NewStation and adds event history with AddEvents and Ev, then
 * reads JSON back and checks names, flags, counts and percentages. Seeding finishes before the
 * request that reads it. An event that refers to another through PairId is saved in a later
 * AddEvents call than its partner, because the partner's Id is read only after that first save.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

/// <summary>
/// Tests marked with the "Service" collection share one ServiceFixture instance, and xUnit runs
/// them one after another, so rows from earlier tests stay in the database. The assertions only
/// look at stations that belong to users the test made itself.
/// </summary>
[Collection("Service")]
public class StationsTests(ServiceFixture service)
{
    // Stations register through the station API; here the test puts the rows in itself
    internal static Guid NewStation(ServiceFixture service, Guid libraryId, string name, int typeId = 1, DateTime? lastUpdate = null)
    {
        using var db = service.Db();
        // MonitorPart1 copies lastUpdate, so a station given a lastUpdate also reports isReaderOk,
        // while the other monitor parts stay unset. The Sn suffix is eight random hex digits,
        // giving each seeded station its own serial number.
        var station = new MonStation { Id = Guid.NewGuid(), DateCreated = DateTime.Now, Name = name, StationTypeId = typeId, LibraryId = libraryId,
                                       Sn = "SN-" + Guid.NewGuid().ToString("N")[..8], LastUpdate = lastUpdate, MonitorPart1 = lastUpdate };
        db.Add(station);
        db.SaveChanges();
        return station.Id;
    }

    /// <summary>
    /// All given events are saved in one SaveChanges. The stats test reads login.Id only after this
    /// call has returned.
    /// </summary>
    internal static void AddEvents(ServiceFixture service, params MonStationsEventHistory[] events)
    {
        using var db = service.Db();
        db.AddRange(events);
        db.SaveChanges();
    }

    /// <summary>
    /// Builds an unsaved history row. userCode, message, count and pairId stay null when left out,
    /// which the tests use for rows without a reader, text, quantity or partner.
    /// </summary>
    static MonStationsEventHistory Ev(Guid station, DateTime date, int eventId, string userCode = null, string message = null, int? count = null, int? pairId = null) =>
        new() { StationId = station, DateEvent = date, EventId = eventId, UserCode = userCode, Message = message, Count = count, PairId = pairId };

    /// <summary>
    /// Local time with seconds and no offset, for the dateStart, dateEnd and date query parameters;
    /// the T is copied literally.
    /// </summary>
    static string QueryTime(DateTime d) => d.ToString("yyyy-MM-ddTHH:mm:ss");

    /// <summary>
    /// Seeds two stations in the user's library (one with LastUpdate now, one without) and one in
    /// another user's library. The list comes back ordered by name, so Station A, the offline one,
    /// is first and the foreign station is absent. After the rename, Renamed sorts ahead of Station
    /// A. A PUT of the same ID by the other user returns false and leaves the name unchanged. A
    /// client without a user gets 401.
    /// </summary>
    [Fact]
    public async Task TypesListAndEditOfOwnStations()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var online = NewStation(service, user.LibraryId, "Station B", lastUpdate: DateTime.Now);
        var offline = NewStation(service, user.LibraryId, "Station A");
        NewStation(service, other.LibraryId, "Foreign");

        var types = await user.Client.GetFromJsonAsync<JsonElement>("api/Stations/Types");
        // Type 2 must exist with this display name; SmartShelvesTests creates its shelves with the
        // same type number.
        Assert.Contains(types.EnumerateArray(), t => t.GetProperty("id").GetInt32() == 2 && t.GetProperty("name").GetString() == "Умная полка");

        var list = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations?libraryID={user.LibraryId}");
        Assert.Equal(["Station A", "Station B"], list.Select(s => s.GetProperty("name").GetString()));
        Assert.Equal(offline, list[0].GetProperty("id").GetGuid());
        Assert.False(list[0].GetProperty("isOnline").GetBoolean());
        Assert.True(list[1].GetProperty("isOnline").GetBoolean());
        // These two flags follow from NewStation: MonitorPart1 was set from lastUpdate and nothing
        // else was.
        Assert.True(list[1].GetProperty("isReaderOk").GetBoolean());
        Assert.False(list[1].GetProperty("isPrinterOk").GetBoolean());
        Assert.Equal("Станция самообслуживания", list[1].GetProperty("typeName").GetString());
        Assert.Equal("Library", list[1].GetProperty("libraryName").GetString());

        var put = await user.Client.PutAsJsonAsync("api/Stations", new { ID = online, Name = "Renamed", LibraryID = user.LibraryId });
        Assert.True(await put.Content.ReadFromJsonAsync<bool>());
        // Called without libraryID, the list still holds only this user's two stations, ordered by
        // name.
        list = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Stations");
        Assert.Equal(["Renamed", "Station A"], list.Select(s => s.GetProperty("name").GetString()));
        // The other user's PUT omits LibraryID and returns false; the next read shows the name
        // kept as Renamed.
        Assert.False(await (await other.Client.PutAsJsonAsync("api/Stations", new { ID = online, Name = "Hijack" })).Content.ReadFromJsonAsync<bool>());
        Assert.Equal("Renamed", (await user.Client.GetFromJsonAsync<JsonElement[]>("api/Stations"))[0].GetProperty("name").GetString());

        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().GetAsync("api/Stations")).StatusCode);
    }

    /// <summary>
    /// Uses the station-facing endpoints under api.svc/it with an anonymous client instead of
    /// seeding rows. StationAdd returns the new Guid. The two state updates end with Part1 false
    /// and Part3 true, and event 1 followed by event 3 from reader R1 makes one session. The
    /// user-facing list and Stats then show that station.
    /// </summary>
    [Fact]
    public async Task StationApiRegistrationReportAndSessionShowHere()
    {
        var user = await service.NewUser();
        var it = service.CreateClient();
        var sn = "SN-" + Guid.NewGuid().ToString("N")[..12];
        var id = await (await it.PostAsJsonAsync("api.svc/it/StationAdd", new { SN = sn, LibraryID = user.LibraryId, TypeID = 1, Name = "Hall" })).Content.ReadFromJsonAsync<Guid>();
        await it.PostAsJsonAsync("api.svc/it/StationStatesUpdate", new { SN = sn, Part1 = true, Part3 = true });
        // Only the latest state is expected to count: Part1 true from the first update is replaced
        // by false, and the list then shows isReaderOk false with isPrinterOk true.
        await it.PostAsJsonAsync("api.svc/it/StationStatesUpdate", new { SN = sn, Part1 = false, Part3 = true }); // the reader broke since
        foreach (var eventId in new[] { 1, 3 })
            await it.PostAsJsonAsync("api.svc/it/StationEventAdd", new { SN = sn, EventID = eventId, UserCode = "R1" });

        var station = (await user.Client.GetFromJsonAsync<JsonElement[]>("api/Stations")).Single();
        Assert.Equal((id, sn, true), (station.GetProperty("id").GetGuid(), station.GetProperty("sn").GetString(), station.GetProperty("isOnline").GetBoolean()));
        Assert.False(station.GetProperty("isReaderOk").GetBoolean());
        Assert.True(station.GetProperty("isPrinterOk").GetBoolean());
        // Stats without dateStart or dateEnd still includes the events just sent. Both events go
        // out back to back, so the session length is only required to fall between 0 and 60
        // seconds.
        var stats = (await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Stats?stationID={id}")).Single();
        Assert.Equal(1, stats.GetProperty("sessionCount").GetInt64());
        Assert.InRange(stats.GetProperty("avgSessionDurationSec").GetInt32(), 0, 60);
    }

    [Fact]
    public async Task StatsCountOperationsOfThePeriod()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var station = NewStation(service, user.LibraryId, "Stats");
        // The query window runs from day.Date, 1 March 00:00, to 2 March 23:59:59. It keeps every
        // seeded event except the one five days later with Count 10.
        var day = new DateTime(2024, 3, 1, 10, 0, 0);
        var login = Ev(station, day, 1, "R1");
        AddEvents(service, login, Ev(station, day.AddMinutes(1), 4, "R1", count: 3), Ev(station, day.AddMinutes(2), 7, "R1"),
                  Ev(station, day.AddDays(1), 1, "R2"), Ev(station, day.AddDays(1), 2, "R3"), Ev(station, day.AddDays(1), 5, "R2"),
                  Ev(station, day.AddDays(5), 4, "R9", count: 10)); // after the period
        // R1's logout at 10:04 pairs with the 10:00 login through PairId: 240 seconds. R2's logout
        // has no pair, so R2's latest login at 10:00 on the second day starts it: 120 seconds.
        // (240 + 120) / 2 = 180.
        AddEvents(service, Ev(station, day.AddMinutes(4), 3, "R1", pairId: login.Id),
                  Ev(station, day.AddDays(1).AddMinutes(2), 3, "R2")); // the station API sends no pair: R2's last login starts it

        var stats = (await user.Client.GetFromJsonAsync<JsonElement[]>(
            $"api/Stations/Stats?stationID={station}&dateStart={QueryTime(day.Date)}&dateEnd={QueryTime(day.Date.AddDays(2).AddSeconds(-1))}")).Single();
        Assert.Equal(180, stats.GetProperty("avgSessionDurationSec").GetInt32());
        Assert.Equal(2, stats.GetProperty("sessionCount").GetInt64());
        // readersCount 2 and readerDeclineCount 1 match R1 and R2 with event 1 rows and R3's
        // single event 2 row.
        Assert.Equal(2, stats.GetProperty("readersCount").GetInt64());
        Assert.Equal(1, stats.GetProperty("readerDeclineCount").GetInt64());
        // bookBorrowCount 3 is the Count of the one event 4 row inside the window; the Count 10
        // row falls after dateEnd.
        Assert.Equal(3, stats.GetProperty("bookBorrowCount").GetInt64());
        Assert.Equal(1, stats.GetProperty("bookReturnCount").GetInt64());
        Assert.Equal(1, stats.GetProperty("printCount").GetInt64());
        // 3 borrows over 2 days give 1.5, asserted as 2. One event 7 row over two sessions gives
        // 50 percent. Two event 1 rows out of three event 1 and event 2 rows give 66.7, asserted
        // as 67.
        Assert.Equal(2, stats.GetProperty("avgBookBorrowCountDay").GetInt32());
        Assert.Equal(50, stats.GetProperty("printCountBySessionPercent").GetInt32());
        Assert.Equal(67, stats.GetProperty("loginSuccessPercent").GetInt32());
        // A station outside the caller's library yields an empty array, not an error status.
        Assert.Empty(await other.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Stats?stationID={station}"));
    }

    /// <summary>
    /// Events are seeded at 9:00 and 11:00 on Alpha, 10:00 on Beta and 9:00 on the foreign station.
    /// sortID 1 with sortDirection 1 lists the user's rows newest first and leaves the foreign row
    /// out.
    /// </summary>
    [Fact]
    public async Task HistoryOfOwnStationsWithSearchSortAndPages()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var first = NewStation(service, user.LibraryId, "Alpha");
        var second = NewStation(service, user.LibraryId, "Beta");
        var foreign = NewStation(service, other.LibraryId, "Foreign");
        using (var db = service.Db())
        {
            // A reader with RfidCode R1 under the user's owner supplies userName for rows whose
            // UserCode is R1; no reader is seeded for R2.
            db.Add(new RdrReader { Name = "Ivanov", RfidCode = "R1", OwnerId = user.OwnerId, DateCreated = DateTime.Now });
            db.SaveChanges();
        }
        var day = new DateTime(2024, 4, 1, 9, 0, 0);
        AddEvents(service, Ev(first, day, 4, "R1", "book 1"), Ev(second, day.AddHours(1), 5, "R2", "book 2"),
                  Ev(first, day.AddHours(2), 6, "R1", "book 3"), Ev(foreign, day, 4, "R1", "foreign"));

        var all = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Stations/History?sortID=1&sortDirection=1");
        Assert.Equal(["book 3", "book 2", "book 1"], all.Select(h => h.GetProperty("message").GetString()));
        Assert.Equal("Ivanov", all[0].GetProperty("userName").GetString());
        Assert.Equal("Продление книги", all[0].GetProperty("eventName").GetString());
        Assert.Equal("Alpha", all[0].GetProperty("stationName").GetString());

        // sortID 2 with direction 1 puts Beta ahead of Alpha on a one-row page, and rowsCount
        // still carries the total of 3 rows, not the page size.
        var page = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Stations/History?sortID=2&sortDirection=1&rowsOnPage=1&rowsOffset=0");
        Assert.Equal("Beta", page.Single().GetProperty("stationName").GetString());
        Assert.Equal(3, page[0].GetProperty("rowsCount").GetInt64());

        // Lowercase ivanov still matches the reader name. dateStart 9:01 drops book 1 at 9:00, and
        // book 2 belongs to R2, so only book 3 is left.
        var found = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/History?searchString=ivanov&dateStart={QueryTime(day.AddMinutes(1))}");
        Assert.Equal("book 3", found.Single().GetProperty("message").GetString());
    }

    [Fact]
    public async Task BannersAddEditAttachAndDelete()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var station = NewStation(service, user.LibraryId, "Hall");
        // The image goes out and comes back as base64 in the JSON and must compare equal byte for
        // byte.
        var image = new byte[] { 0, 1, 2, 250, 255 };

        var post = await user.Client.PostAsJsonAsync("api/Stations/Banners",
            new { Name = "Welcome", PeriodFrom = new DateTime(2024, 1, 1), PeriodTo = new DateTime(2024, 12, 31), Interval = 15, Image = image, IsEnabled = true });
        var id = await post.Content.ReadFromJsonAsync<int>();
        Assert.True(id > 0);

        var banner = (await user.Client.GetFromJsonAsync<JsonElement[]>("api/Stations/Banners")).Single();
        Assert.Equal(id, banner.GetProperty("id").GetInt32());
        Assert.Equal(image, banner.GetProperty("image").GetBytesFromBase64());
        Assert.Equal(15, banner.GetProperty("interval").GetInt32());
        // loginName is expected to be the login of the user who created the banner.
        Assert.Equal(user.Login, banner.GetProperty("loginName").GetString());
        Assert.Empty(await other.Client.GetFromJsonAsync<JsonElement[]>("api/Stations/Banners"));

        // This PUT sends no Image; the later read shows the stored image kept. Success returns the
        // banner id, and the other user's attempt returns -1.
        var put = await user.Client.PutAsJsonAsync("api/Stations/Banners", new { ID = id, Name = "Hello", Interval = 20, IsEnabled = false });
        Assert.Equal(id, await put.Content.ReadFromJsonAsync<int>());
        var foreignPut = await other.Client.PutAsJsonAsync("api/Stations/Banners", new { ID = id, Name = "Hijack", Interval = 1 });
        Assert.Equal(-1, await foreignPut.Content.ReadFromJsonAsync<int>());
        banner = (await user.Client.GetFromJsonAsync<JsonElement[]>("api/Stations/Banners")).Single();
        Assert.Equal("Hello", banner.GetProperty("name").GetString());
        Assert.False(banner.GetProperty("isEnabled").GetBoolean());
        Assert.Equal(image, banner.GetProperty("image").GetBytesFromBase64());

        // The other user's attach request is sent and its result ignored; the next read shows the
        // station still unchecked.
        await other.Client.PostAsync($"api/Stations/Banners/Station?bannerID={id}&stationID={station}", null); // not its banner
        // Lists the user's stations with isChecked for this banner; the other user gets an empty
        // list for the same banner.
        var stations = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Banners/Stations?bannerID={id}");
        Assert.False(stations.Single().GetProperty("isChecked").GetBoolean());
        await user.Client.PostAsync($"api/Stations/Banners/Station?bannerID={id}&stationID={station}", null);
        stations = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Banners/Stations?bannerID={id}");
        Assert.True(stations.Single().GetProperty("isChecked").GetBoolean());
        Assert.Equal("Hall", stations[0].GetProperty("stationName").GetString());
        Assert.Empty(await other.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Banners/Stations?bannerID={id}"));

        await user.Client.DeleteAsync($"api/Stations/Banners/Station?bannerID={id}&stationID={station}");
        stations = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Banners/Stations?bannerID={id}");
        Assert.False(stations.Single().GetProperty("isChecked").GetBoolean());

        // The banner ID goes in a JSON body, and HttpClient.DeleteAsync takes no content, so the
        // request is built by hand; it answers with the deleted id.
        var delete = await user.Client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, "api/Stations/Banners") { Content = JsonContent.Create(new { ID = id }) });
        Assert.Equal(id, await delete.Content.ReadFromJsonAsync<int>());
        Assert.Empty(await user.Client.GetFromJsonAsync<JsonElement[]>("api/Stations/Banners"));
    }

    [Fact]
    public async Task MonitoringEventsAndAliveHours()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var station = NewStation(service, user.LibraryId, "Watched");
        var day = new DateTime(2024, 5, 2);
        AddEvents(service, Ev(station, day.AddHours(8), 1, "R1"), Ev(station, day.AddHours(9), 2, "R2", "card unknown"),
                  Ev(station, day.AddHours(10), 4, "R1", "book"));
        using (var db = service.Db())
        {
            // The repeated minute counts once, so hour 3 has 5 distinct minutes, and 5 * 100 / 60
            // in whole numbers is 8. The single row in hour 5 gives 100 / 60 = 1, and hour 4, with
            // no rows, gives 0.
            foreach (var minute in new[] { 0, 1, 1, 2, 10, 20 }) // 5 distinct minutes of hour 3
                db.Add(new MonStationsMonitoring { StationId = station, DateCreated = day.AddHours(3).AddMinutes(minute) });
            db.Add(new MonStationsMonitoring { StationId = station, DateCreated = day.AddHours(5) });
            db.SaveChanges();
        }

        // sortID 1 with direction 1 lists newest first: the rows at 10:00, 9:00 and 8:00 carry
        // event ids 4, 2 and 1.
        var events = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Monitoring?stationID={station}&sortID=1&sortDirection=1");
        Assert.Equal([4, 2, 1], events.Select(e => e.GetProperty("eventID").GetInt32()));
        // filterID 2 keeps only the event 2 row, whose type name is the one asserted below.
        var errors = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Monitoring?stationID={station}&filterID=2");
        Assert.Equal("card unknown", errors.Single().GetProperty("message").GetString());
        Assert.Equal("Ошибка", errors[0].GetProperty("eventTypeName").GetString());
        Assert.Empty(await other.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Monitoring?stationID={station}"));

        // One row comes back for each hour of the given date, 24 in all, including hours with no
        // monitoring rows.
        var alive = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Monitoring/Alive?stationID={station}&date={QueryTime(day)}");
        Assert.Equal(24, alive.Length);
        Assert.Equal(8, alive.Single(h => h.GetProperty("hourValue").GetInt32() == 3).GetProperty("alivePercents").GetInt32());
        Assert.Equal(1, alive.Single(h => h.GetProperty("hourValue").GetInt32() == 5).GetProperty("alivePercents").GetInt32());
        Assert.Equal(0, alive.Single(h => h.GetProperty("hourValue").GetInt32() == 4).GetProperty("alivePercents").GetInt32());
        Assert.Empty(await other.Client.GetFromJsonAsync<JsonElement[]>($"api/Stations/Monitoring/Alive?stationID={station}&date={QueryTime(day)}"));
    }
}

/// <summary>
/// Smart shelves are stations of type 2 made with the StationsTests helpers on the same shared
/// fixture.
/// </summary>
[Collection("Service")]
public class SmartShelvesTests(ServiceFixture service)
{
    const int SmartShelfType = 2;

    /// <summary>
    /// Only type 2 stations of the user's library are listed, so Not a shelf and the foreign shelf
    /// are left out. Here the status flags are numbers 1 and 0, not booleans. The shelf got a
    /// lastUpdate, which makes it online and, through MonitorPart1, reader-ok; the conveyor flag
    /// stays 0.
    /// </summary>
    [Fact]
    public async Task ListOfOwnShelvesAndEdit()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var shelf = StationsTests.NewStation(service, user.LibraryId, "Shelf", SmartShelfType, DateTime.Now);
        StationsTests.NewStation(service, user.LibraryId, "Not a shelf");
        StationsTests.NewStation(service, other.LibraryId, "Foreign shelf", SmartShelfType);

        var list = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves?libraryID={user.LibraryId}");
        Assert.Equal(shelf, list.Single().GetProperty("id").GetGuid());
        Assert.Equal(1, list[0].GetProperty("isOnline").GetInt32());
        Assert.Equal(1, list[0].GetProperty("isReaderOk").GetInt32());
        Assert.Equal(0, list[0].GetProperty("isConveyorOk").GetInt32());

        // The PUT carries no LibraryID, yet the shelf still reports the user's library afterwards.
        var put = await user.Client.PutAsJsonAsync("api/SmartShelves", new { ID = shelf, Name = "Shelf 2" });
        Assert.True(await put.Content.ReadFromJsonAsync<bool>());
        list = await user.Client.GetFromJsonAsync<JsonElement[]>("api/SmartShelves");
        Assert.Equal("Shelf 2", list.Single().GetProperty("name").GetString());
        Assert.Equal(user.LibraryId, list[0].GetProperty("libraryID").GetGuid());
        Assert.False(await (await other.Client.PutAsJsonAsync("api/SmartShelves", new { ID = shelf, Name = "Hijack" })).Content.ReadFromJsonAsync<bool>());
        Assert.Equal("Shelf 2", (await user.Client.GetFromJsonAsync<JsonElement[]>("api/SmartShelves")).Single().GetProperty("name").GetString());
    }

    [Fact]
    public async Task BooksOnShelfWithRatingSearchAndPages()
    {
        var user = await service.NewUser();
        var shelf = StationsTests.NewStation(service, user.LibraryId, "Shelf", SmartShelfType);
        using (var db = service.Db())
        {
            var books = new[] { "Anna Karenina", "War and Peace", "Taken away" }
                .Select((n, i) => new LibBook { BookName = n, BookCode = "C" + i, LibraryId = user.LibraryId, DateCreated = DateTime.Now }).ToArray();
            var reader = new RdrReader { Name = "Reader", OwnerId = user.OwnerId, DateCreated = DateTime.Now };
            db.AddRange(books);
            db.Add(reader);
            db.SaveChanges();
            // IsOnline is true for the first two books only, and CountTakes is 4, 5 and 6.
            // rowsCount is therefore 2, and a one-row page at offset 1 holds War and Peace with 5
            // takes.
            db.AddRange(books.Select((b, i) => new MonBookShelvesStat { StationId = shelf, BookId = b.Id, IsOnline = i < 2, CountTakes = i + 4, DateCreated = DateTime.Now }));
            // Both ratings come from the same reader and both count: (4 + 5) / 2 = 4.5, with
            // bookRateCount 2.
            db.AddRange(new LibBookUserRating { BookId = books[1].Id, ReaderId = reader.Id, Rate = 4, DateCreated = DateTime.Now },
                        new LibBookUserRating { BookId = books[1].Id, ReaderId = reader.Id, Rate = 5, DateCreated = DateTime.Now });
            db.SaveChanges();
        }

        var page = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Books?stationID={shelf}&rowsOnPage=1&rowsOffset=1");
        var book = page.Single();
        Assert.Equal("War and Peace", book.GetProperty("bookName").GetString());
        Assert.Equal(2, book.GetProperty("rowsCount").GetInt64());
        Assert.Equal(5, book.GetProperty("countTakes").GetInt32());
        Assert.Equal(4.5m, book.GetProperty("bookRate").GetDecimal());
        Assert.Equal(2, book.GetProperty("bookRateCount").GetInt64());

        // Lowercase karenina matches Anna Karenina, whose code is C0 from its index in the array.
        var found = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Books?stationID={shelf}&searchString=karenina");
        Assert.Equal("C0", found.Single().GetProperty("bookCode").GetString());
    }

    [Fact]
    public async Task DashboardReturnsStatsAndMonitoring()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var shelf = StationsTests.NewStation(service, user.LibraryId, "Shelf", SmartShelfType);
        using (var db = service.Db())
        {
            db.Add(new LibBook { BookName = "Returned book", BookCode = "RB1", LibraryId = user.LibraryId, DateCreated = DateTime.Now });
            db.Add(new RdrReader { Name = "Petrov", RfidCode = "U7", OwnerId = user.OwnerId, DateCreated = DateTime.Now });
            db.SaveChanges();
        }
        var old = new DateTime(2024, 2, 1, 12, 0, 0);
        // Event 11 rows sum to 2 today and 3 overall: Count 2 plus 1 for the old row with no
        // Count. The event 10 row gives 0 puts today and 3 overall. Event 5 rows count 1 return
        // today and 2 overall.
        StationsTests.AddEvents(service,
            new MonStationsEventHistory { StationId = shelf, DateEvent = DateTime.Now, EventId = 11, Count = 2 },
            new MonStationsEventHistory { StationId = shelf, DateEvent = old, EventId = 11 },
            new MonStationsEventHistory { StationId = shelf, DateEvent = old, EventId = 10, Count = 3 },
            new MonStationsEventHistory { StationId = shelf, DateEvent = DateTime.Now, EventId = 5, UserCode = "U7", Message = "RB1" },
            new MonStationsEventHistory { StationId = shelf, DateEvent = old, EventId = 5, UserCode = "U8", Message = "X" });

        var dash = (await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Dashboard?stationID={shelf}")).Single();
        Assert.Equal([2L, 3L, 0L, 3L, 1L, 2L], new[] { "takesCountToday", "takesCountOverall", "putCountToday", "putCountOverall",
            "returnsCountToday", "returnsCountOverall" }.Select(p => dash.GetProperty(p).GetInt64()));

        // RB1 gets bookName and readerName from the book with code RB1 and the reader with
        // RfidCode U7; the X row from U8 still appears.
        var returns = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Returns?stationID={shelf}");
        Assert.Equal(["RB1", "X"], returns.Select(r => r.GetProperty("bookCode").GetString()));
        Assert.Equal("Returned book", returns[0].GetProperty("bookName").GetString());
        Assert.Equal("Petrov", returns[0].GetProperty("readerName").GetString());
        // petrov matches the reader name, and dateStart 1 March drops the February row; dateEnd 1
        // January is before both rows, so none remain.
        var found = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Returns?stationID={shelf}&searchString=petrov&dateStart=2024-03-01T00:00:00");
        Assert.Equal("U7", found.Single().GetProperty("userCode").GetString());
        Assert.Empty(await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Returns?stationID={shelf}&dateEnd=2024-01-01T00:00:00"));

        // booksPutCount 3 matches putCountOverall above. The monitoring search RB1 finds the today
        // event 5 row through its Message.
        var stats = (await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Stats?stationID={shelf}")).Single();
        Assert.Equal(3, stats.GetProperty("booksPutCount").GetInt64());
        var monitoring = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Monitoring?stationID={shelf}&searchString=RB1");
        Assert.Equal("Возврат книги", monitoring.Single().GetProperty("eventName").GetString());
        Assert.Empty(await other.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Stats?stationID={shelf}"));
        Assert.Empty(await other.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Monitoring?stationID={shelf}"));
    }
}
