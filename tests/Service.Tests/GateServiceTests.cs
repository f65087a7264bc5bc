/*
 * Checks the gate and core RFID service routes under api.svc/gate and api.svc/core, called without
 * a token. Results are checked against what the cabinet shows through the authenticated api/Gates
 * routes, or against the tables directly. GateServiceTests covers counters, EAS alarms and events,
 * gate online marks, library gate lists, monogate counters and the per-library service row.
 * RfidCoreTests covers ACS passes, gate liveness, the checkout check and taking shelf books
 * offline. Rows are seeded in the database first, with random suffixes where tests share tables,
 * and gates come from GatesTests.NewGate.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class GateServiceTests(ServiceFixture service)
{
    [Fact]
    public async Task CountersAlarmsAndEventsReachTheCabinet()
    {
        var user = await service.NewUser();
        var gate = GatesTests.NewGate(service, user.LibraryId);
        var gateService = service.CreateClient();
        var day = new DateTime(2024, 5, 10);
        int eventId;
        // GateEventAdd posts by EventID, so an event type and an event must exist first. The event
        // needs the type's id, hence two saves.
        using (var db = service.Db())
        {
            var type = new MonEventType { Name = "Gate" };
            db.Add(type);
            db.SaveChanges();
            var ev = new MonEvent { Name = "Reader error", EventTypeId = type.Id };
            db.Add(ev);
            db.SaveChanges();
            eventId = ev.Id;
        }

        // Two counter posts fall on the same day, at hours 9 and 15.
        Assert.True(await (await gateService.PostAsJsonAsync("api.svc/gate/GateCountersAdd", new { GateID = gate, Date = day.AddHours(9), ValueIn = 4, ValueOut = 1 })).Content.ReadFromJsonAsync<bool>());
        await gateService.PostAsJsonAsync("api.svc/gate/GateCountersAdd", new { GateID = gate, Date = day.AddHours(15), ValueIn = 6, ValueOut = 8 });
        Assert.True(await (await gateService.PostAsJsonAsync("api.svc/gate/GateEASAdd", new { GateID = gate, Date = day.AddHours(10), BookCode = "E-1" })).Content.ReadFromJsonAsync<bool>());
        await gateService.PostAsJsonAsync("api.svc/gate/GateEASAdd", new { GateID = gate, Date = day.AddHours(11), BookCode = "E-2" });
        Assert.True(await (await gateService.PostAsJsonAsync("api.svc/gate/GateEventAdd", new { GateID = gate, EventID = eventId, Message = "antenna 1" })).Content.ReadFromJsonAsync<bool>());
        await gateService.PostAsJsonAsync("api.svc/gate/GateEventAdd", new { GateID = gate, EventID = eventId, Message = "antenna 2" });

        var counters = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Gates/Counters?gateID={gate}");
        var counter = Assert.Single(counters);
        // They are expected as one row for the day at midnight, holding the sums: in 4 + 6 = 10,
        // out 1 + 8 = 9.
        Assert.Equal((day, 10, 9), (counter.GetProperty("date").GetDateTime(), counter.GetProperty("valueIn").GetInt32(), counter.GetProperty("valueOut").GetInt32()));
        var history = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Gates/History?gateID={gate}");
        // Each EAS alarm appears in History with its book code as uid and its posted time, in time
        // order.
        Assert.Equal(new[] { ("E-1", day.AddHours(10)), ("E-2", day.AddHours(11)) },
            history.Select(h => (h.GetProperty("uid").GetString(), h.GetProperty("dateValue").GetDateTime())));
        var monitoring = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Gates/Monitoring?gateID={gate}");
        Assert.Equal(2, monitoring.Length);
        // Both events come back with the name of the seeded event.
        Assert.All(monitoring, m => Assert.Equal("Reader error", m.GetProperty("eventName").GetString()));
        // Each message is stored as a history row's Comment, in posting order.
        using (var db = service.Db())
            Assert.Equal(new[] { "antenna 1", "antenna 2" }, db.Set<MonGatesEventHistory>().Where(h => h.GateId == gate).OrderBy(h => h.Id).Select(h => h.Comment));
    }

    [Fact]
    public async Task GatesOfALibraryAndOnline()
    {
        var user = await service.NewUser();
        var first = GatesTests.NewGate(service, user.LibraryId, "First");
        var second = GatesTests.NewGate(service, user.LibraryId, "Second");
        // This gate belongs to another user's library, and GatesInfoGet must leave it out.
        GatesTests.NewGate(service, (await service.NewUser()).LibraryId, "Elsewhere");
        var gateService = service.CreateClient();

        // Only the first gate is marked online.
        Assert.True(await (await gateService.PostAsJsonAsync("api.svc/gate/GateOnlineSet", new { GateID = first })).Content.ReadFromJsonAsync<bool>());

        var gates = await (await gateService.PostAsJsonAsync("api.svc/gate/GatesInfoGet", new { LibraryID = user.LibraryId })).Content.ReadFromJsonAsync<JsonElement[]>();
        // Only this library's gates are expected, in creation order.
        Assert.Equal(new[] { first, second }, gates.Select(g => g.GetProperty("id").GetGuid()));
        // The first gate's lastUpdate is within a minute of now; the second's stays null.
        Assert.True((DateTime.Now - gates[0].GetProperty("lastUpdate").GetDateTime()).Duration() < TimeSpan.FromMinutes(1));
        Assert.Equal(JsonValueKind.Null, gates[1].GetProperty("lastUpdate").ValueKind);
        var list = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Gates/List");
        // The cabinet list shows the same state, as isOnline 1 and 0.
        Assert.Equal(new[] { 1, 0 }, list.Select(g => g.GetProperty("isOnline").GetInt32()));
    }

    [Fact]
    public async Task MonogateCountersAddEditOnlineAndRead()
    {
        var user = await service.NewUser();
        var gate = GatesTests.NewGate(service, user.LibraryId);
        var gateService = service.CreateClient();
        var counterId = Guid.NewGuid();

        // OpID 1 adds a counter, using the given ID when one is sent. The next call adds one
        // without an ID.
        Assert.True(await (await gateService.PostAsJsonAsync("api.svc/gate/MonogateCounterModify", new { OpID = 1, ID = counterId, Name = "Left", IP = "mono-left.local", Port = 7001, GateID = gate })).Content.ReadFromJsonAsync<bool>());
        await gateService.PostAsJsonAsync("api.svc/gate/MonogateCounterModify", new { OpID = 1, Name = "Right", IP = "mono-right.local", Port = 7002, GateID = gate });
        // OpID 2 edits the counter with the given ID, changing its name, address and port.
        await gateService.PostAsJsonAsync("api.svc/gate/MonogateCounterModify", new { OpID = 2, ID = counterId, Name = "Left door", IP = "mono-door.local", Port = 7003, GateID = gate });
        // Only the edited counter is marked online.
        Assert.True(await (await gateService.PostAsJsonAsync("api.svc/gate/MonogateCounterOnlineSet", new { ID = counterId })).Content.ReadFromJsonAsync<bool>());

        var counters = await (await gateService.PostAsJsonAsync("api.svc/gate/MonogateCountersGet", new { GateID = gate })).Content.ReadFromJsonAsync<JsonElement[]>();
        // The edited counter keeps its ID and is expected first, ahead of Right.
        Assert.Equal(new[] { ("Left door", "mono-door.local"), ("Right", "mono-right.local") },
            counters.Select(c => (c.GetProperty("name").GetString(), c.GetProperty("ip").GetString())));
        Assert.Equal(counterId, counters[0].GetProperty("id").GetGuid());
        Assert.Equal(gate, counters[1].GetProperty("gateID").GetGuid());
        Assert.NotEqual(JsonValueKind.Null, counters[0].GetProperty("dateLastOnline").ValueKind);
        Assert.Equal(JsonValueKind.Null, counters[1].GetProperty("dateLastOnline").ValueKind);
    }

    [Fact]
    public async Task ServiceOnlineKeepsOneRowPerLibraryAndType()
    {
        var user = await service.NewUser();
        int typeId; // the gate service's own type id, not yet in mon_service_types: the first call adds it
        using (var db = service.Db())
            typeId = db.Set<MonServiceType>().Select(t => (int?)t.Id).Max().GetValueOrDefault() + 100;
        var gateService = service.CreateClient();
        // Two calls are made for the same library and type, with different versions.
        Assert.True(await (await gateService.PostAsJsonAsync("api.svc/gate/ServiceOnlineSet", new { TypeID = typeId, LibraryID = user.LibraryId, Version = "1.0" })).Content.ReadFromJsonAsync<bool>());
        await gateService.PostAsJsonAsync("api.svc/gate/ServiceOnlineSet", new { TypeID = typeId, LibraryID = user.LibraryId, Version = "1.1" });

        using (var db = service.Db())
        {
            // There is still a single service row: the second call changed the version to 1.1
            // instead of adding a row. The type row was added once, and the last-online time is
            // current.
            var row = Assert.Single(db.Set<MonService>().Where(s => s.LibraryId == user.LibraryId));
            Assert.Equal((typeId, "1.1"), (row.TypeId, row.Version));
            Assert.Single(db.Set<MonServiceType>().Where(t => t.Id == typeId));
            Assert.True((DateTime.Now - row.DateLastOnline.Value).Duration() < TimeSpan.FromMinutes(1));
        }
    }
}

[Collection("Service")]
public class RfidCoreTests(ServiceFixture service)
{
    [Fact]
    public async Task AcsPassLandsOnTheReadersAntenna()
    {
        var user = await service.NewUser();
        AcsReader reader;
        AcsReaderAntenna antenna;
        using (var db = service.Db())
        {
            // Entrance, direction and reader type are saved first because the zone and reader
            // refer to their ids. The antenna then takes the zone and reader ids.
            var entrance = new AcsEntrance { Name = "Main", LibraryId = user.LibraryId };
            var direction = new AcsDirectionType { Name = "In" };
            var readerType = new AcsReadersType { Name = "Two ports", PortsCount = 2 };
            db.AddRange(entrance, direction, readerType);
            db.SaveChanges();
            var zone = new AcsZone { Name = "Hall", EntranceId = entrance.Id, DirectionTypeId = direction.Id };
            reader = new AcsReader { Name = "Turnstile", ReaderTypeId = readerType.Id };
            db.AddRange(zone, reader);
            db.SaveChanges();
            // The antenna sits on port 2 of a two-port reader.
            antenna = new AcsReaderAntenna { Name = "Port 2", ReaderPortNumber = 2, ZoneId = zone.Id, ReaderId = reader.Id };
            db.Add(antenna);
            db.SaveChanges();
        }
        var core = service.CreateClient();
        // A random code picks out exactly this test's events.
        var code = "ACS-" + Guid.NewGuid().ToString("N")[..8];

        // The reader id is sent as a string, and port 2 matches the antenna.
        Assert.True(await (await core.PostAsJsonAsync("api.svc/core/ACSEventAdd", new { ReaderID = reader.Id.ToString(), ReaderPort = 2, RfidCode = code, ClientName = "Ivanov" })).Content.ReadFromJsonAsync<bool>());
        // Port 5 has no antenna on this reader.
        await core.PostAsJsonAsync("api.svc/core/ACSEventAdd", new { ReaderID = reader.Id.ToString(), ReaderPort = 5, RfidCode = code, ClientName = "Ivanov" });

        using (var db = service.Db())
        {
            var events = db.Set<AcsEventsHistory>().Where(e => e.RfidCode == code).OrderBy(e => e.Id).ToList();
            // Both passes are stored: the first with the antenna's id, the second with no antenna.
            Assert.Equal(new int?[] { antenna.Id, null }, events.Select(e => e.AntennaId));
            Assert.All(events, e => Assert.Equal("Ivanov", e.ClientName));
            // The event date is set by the service at call time.
            Assert.True((DateTime.Now - events[0].EventDate).Duration() < TimeSpan.FromMinutes(1));
        }
    }

    [Fact]
    public async Task GateAliveShowsInTheCabinet()
    {
        var user = await service.NewUser();
        var gate = GatesTests.NewGate(service, user.LibraryId);
        var core = service.CreateClient();

        // IsAlive true shows as isOnline 1 in the cabinet list, and false turns it back to 0.
        Assert.True(await (await core.PostAsJsonAsync("api.svc/core/GateIsAliveSet", new { GateID = gate, IsAlive = true })).Content.ReadFromJsonAsync<bool>());
        var gates = await user.Client.GetFromJsonAsync<System.Text.Json.JsonElement[]>("api/Gates/List");
        Assert.Equal(1, Assert.Single(gates).GetProperty("isOnline").GetInt32());

        await core.PostAsJsonAsync("api.svc/core/GateIsAliveSet", new { GateID = gate, IsAlive = false });
        gates = await user.Client.GetFromJsonAsync<System.Text.Json.JsonElement[]>("api/Gates/List");
        Assert.Equal(0, Assert.Single(gates).GetProperty("isOnline").GetInt32());
    }

    [Fact]
    public async Task BookIsCheckedOutOnceAReaderTookIt()
    {
        var user = await service.NewUser();
        // The suffix makes the book codes and the master RFID unique to this test.
        var suffix = Guid.NewGuid().ToString("N")[..8];
        using (var db = service.Db())
        {
            var type = new SkSafekeeperType { Name = "Vending" };
            var master = new SkMastersRfid { Rfid = "M-" + suffix, OwnerId = user.OwnerId, DateCreated = DateTime.Now };
            db.AddRange(type, master);
            db.SaveChanges();
            var vending = new SkSafekeeper { Id = Guid.NewGuid(), CellsCount = 4, SafeKeeperTypeId = type.Id, DateCreated = DateTime.Now };
            db.Add(vending);
            // Two library books are added: state 2 on the shelf and state 1 lent.
            db.Add(new LibBook { BookCode = "SHELF-" + suffix, BookName = "On the shelf", IsBook = 1, LibraryId = user.LibraryId, DateCreated = DateTime.Now, StateId = 2 });
            db.Add(new LibBook { BookCode = "LENT-" + suffix, BookName = "Lent at the desk", IsBook = 1, LibraryId = user.LibraryId, DateCreated = DateTime.Now, StateId = 1 });
            // Two vending cells: one book taken out, with DateOut set, and one still waiting in
            // its cell.
            db.AddRange(new SkVendingBook { VendingStationId = vending.Id, CellNumber = 1, BookCode = "TAKEN-" + suffix, MasterId = master.Id, UserCode = "R-1", DateIn = DateTime.Now.AddHours(-2), DateOut = DateTime.Now.AddHours(-1) },
                        new SkVendingBook { VendingStationId = vending.Id, CellNumber = 2, BookCode = "WAITING-" + suffix, MasterId = master.Id, DateIn = DateTime.Now.AddHours(-2) });
            db.SaveChanges();
        }
        var core = service.CreateClient();
        // Posts the suffixed code to IsBookCheckoutGet and reads the bool it answers.
        async Task<bool> IsCheckout(string code) =>
            await (await core.PostAsJsonAsync("api.svc/core/IsBookCheckoutGet", new { BookCode = code + suffix })).Content.ReadFromJsonAsync<bool>();

        // A vending book with DateOut counts as checked out; one without DateOut does not.
        Assert.True(await IsCheckout("TAKEN-"));
        Assert.False(await IsCheckout("WAITING-"));
        // A library book in state 2 does not count as checked out.
        Assert.False(await IsCheckout("SHELF-"));
        Assert.True(await IsCheckout("LENT-")); // state 1 "Выдана" from the library system
        Assert.False(await IsCheckout("UNKNOWN-")); // not found: the controller answers false
    }

    [Fact]
    public async Task SmartShelfBooksGoOffline()
    {
        var user = await service.NewUser();
        var sn = "SS-" + Guid.NewGuid().ToString("N")[..8];
        Guid shelf, other;
        using (var db = service.Db())
        {
            var type = new MonStationType { Name = "Smart shelf" };
            db.Add(type);
            // Three books: the first two are placed on the shelf with SN sn, and the third on
            // another shelf whose SN only starts with sn.
            var books = Enumerable.Range(1, 3).Select(i => new LibBook { BookCode = $"{sn}-{i}", IsBook = 1, LibraryId = user.LibraryId, DateCreated = DateTime.Now }).ToArray();
            db.AddRange(books);
            db.SaveChanges();
            shelf = Guid.NewGuid();
            other = Guid.NewGuid();
            db.AddRange(new MonStation { Id = shelf, Name = "Shelf", Sn = sn, StationTypeId = type.Id, LibraryId = user.LibraryId, DateCreated = DateTime.Now },
                        new MonStation { Id = other, Name = "Other shelf", Sn = sn + "-2", StationTypeId = type.Id, LibraryId = user.LibraryId, DateCreated = DateTime.Now });
            db.SaveChanges();
            db.AddRange(new MonBookShelvesStat { StationId = shelf, BookId = books[0].Id, IsOnline = true, DateCreated = DateTime.Now },
                        new MonBookShelvesStat { StationId = shelf, BookId = books[1].Id, IsOnline = true, DateCreated = DateTime.Now },
                        new MonBookShelvesStat { StationId = other, BookId = books[2].Id, IsOnline = true, DateCreated = DateTime.Now });
            db.SaveChanges();
        }

        Assert.True(await (await service.CreateClient().PostAsJsonAsync("api.svc/core/SetBooksOfline", new { SN = sn })).Content.ReadFromJsonAsync<bool>());

        using (var db = service.Db())
        {
            // Every row of the named shelf goes offline while the other shelf's book stays online,
            // so sharing a prefix of the SN is not enough.
            Assert.All(db.Set<MonBookShelvesStat>().Where(s => s.StationId == shelf).ToList(), s => Assert.False(s.IsOnline));
            Assert.True(db.Set<MonBookShelvesStat>().Single(s => s.StationId == other).IsOnline);
        }
    }
}
