/*
 * Exercises the gate and patron endpoints over HTTP. The static helpers write gate types, config
 * types and gates straight into the database through the fixture's context. Each helper saves
 * twice so that a child row can use its parent's generated Id. The gate tests seed alarms,
 * counters and event history with known dates and values, then check per-day totals, history
 * paging and search, and monitoring filtered by event type. The patron tests add patrons through
 * api/Patrons and check sorting, search, paging, card and photo flags and dashboard totals. Each
 * test makes fresh users, and a second owner shows that lists and edits stay per owner.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class GatesTests(ServiceFixture service)
{
    /// <summary>A gate type with one config type (no endpoint writes them).</summary>
    internal static (int TypeId, int CfgTypeId) NewGateType(ServiceFixture service, string name)
    {
        // The config type needs the gate type's generated Id, so the type is saved before the
        // config type is added.
        using var db = service.Db();
        var type = new MonGateType { Name = name };
        db.Add(type);
        db.SaveChanges();
        var cfg = new MonGateCfgType { Name = name + " cfg", TypeId = type.Id };
        db.Add(cfg);
        db.SaveChanges();
        return (type.Id, cfg.Id);
    }

    /// <summary>
    /// Each gate gets its own new type and config type, named after the gate. LastUpdate stays null
    /// unless a value is passed.
    /// </summary>
    internal static Guid NewGate(ServiceFixture service, Guid libraryId, string name = "Gate", DateTime? lastUpdate = null)
    {
        var (typeId, cfgTypeId) = NewGateType(service, "Type " + name);
        using var db = service.Db();
        var gate = new MonGate { Id = Guid.NewGuid(), Name = name, TypeId = typeId, CfgTypeId = cfgTypeId, LibraryId = libraryId, LastUpdate = lastUpdate, DateCreated = DateTime.Now };
        db.Add(gate);
        db.SaveChanges();
        return gate.Id;
    }

    [Fact]
    public async Task TypesAddEditAndListOwnGates()
    {
        var user = await service.NewUser();
        // A Guid in the name keeps this type distinct, and the test picks its row from the list by
        // Id.
        var (typeId, cfgTypeId) = NewGateType(service, "EAS " + Guid.NewGuid());

        var types = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Gates/Types");
        var type = types.Single(t => t.GetProperty("typeID").GetInt32() == typeId);
        Assert.Equal(cfgTypeId, type.GetProperty("cfgTypeID").GetInt32());

        // The first gate is added with a counter and the second without one, so the list can show
        // both a filled counter and a null one.
        var add = await user.Client.PostAsJsonAsync("api/Gates", new { Name = "Entrance", IpAddress = "gate-a.local", IpPort = 4001, TypeID = typeId,
            ConfigTypeID = cfgTypeId, LibraryID = user.LibraryId, CounterName = "Counter A", CounterIpAddress = "counter-a.local", CounterIpPort = 5001 });
        Assert.True(await add.Content.ReadFromJsonAsync<bool>());
        await user.Client.PostAsJsonAsync("api/Gates", new { Name = "Exit", IpAddress = "gate-b.local", IpPort = 4002, TypeID = typeId,
            ConfigTypeID = cfgTypeId, LibraryID = user.LibraryId });

        var gates = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Gates/List?libraryID={user.LibraryId}");
        // Gates are listed in the order they were added.
        Assert.Equal(new[] { "Entrance", "Exit" }, gates.Select(g => g.GetProperty("name").GetString()));
        var entrance = gates[0];
        Assert.Equal("gate-a.local", entrance.GetProperty("ip").GetString());
        Assert.Equal(4001, entrance.GetProperty("port").GetInt32());
        Assert.Equal(cfgTypeId, entrance.GetProperty("cfgTypeID").GetInt32());
        Assert.Equal(user.LibraryId, entrance.GetProperty("libraryID").GetGuid());
        // isOnline comes back as a number, and it is 0 for the gate just added.
        Assert.Equal(0, entrance.GetProperty("isOnline").GetInt32());
        Assert.Equal("Counter A", entrance.GetProperty("counterName").GetString());
        Assert.Equal("counter-a.local", entrance.GetProperty("counterIP").GetString());
        Assert.Equal(5001, entrance.GetProperty("counterPort").GetInt32());
        // The gate added without a counter reports null counter fields.
        Assert.Equal(JsonValueKind.Null, gates[1].GetProperty("counterName").ValueKind);

        var id = entrance.GetProperty("id").GetGuid();
        // a second Monogate counter the gate service added: editing the card changes only the counter it shows
        await service.CreateClient().PostAsJsonAsync("api.svc/gate/MonogateCounterModify", new { OpID = 1, Name = "Counter B", IP = "counter-b.local", Port = 5002, GateID = id });
        // Counter B was attached to the same gate through the gate service endpoint, using a
        // client with no user. This edit carries new counter values.
        var put = await user.Client.PutAsJsonAsync("api/Gates", new { ID = id, Name = "Main entrance", IpAddress = "gate-c.local", IpPort = 4003, TypeID = typeId,
            ConfigTypeID = cfgTypeId, LibraryID = user.LibraryId, CounterName = "Counter C", CounterIpAddress = "counter-c.local", CounterIpPort = 5003 });
        Assert.True(await put.Content.ReadFromJsonAsync<bool>());
        gates = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Gates/List");
        var edited = gates.Single(g => g.GetProperty("id").GetGuid() == id);
        Assert.Equal("Main entrance", edited.GetProperty("name").GetString());
        Assert.Equal("gate-c.local", edited.GetProperty("ip").GetString());
        Assert.Equal("counter-c.local", edited.GetProperty("counterIP").GetString());
        // Read back through the gate service: Counter A became Counter C, and Counter B is
        // untouched and listed second.
        var counters = await (await service.CreateClient().PostAsJsonAsync("api.svc/gate/MonogateCountersGet", new { GateID = id })).Content.ReadFromJsonAsync<JsonElement[]>();
        Assert.Equal(new[] { "Counter C", "Counter B" }, counters.Select(c => c.GetProperty("name").GetString()));
        // There are still two gates, so the PUT changed the existing row instead of adding one.
        Assert.Equal(2, gates.Length);

        var other = await service.NewUser();
        Assert.Empty(await other.Client.GetFromJsonAsync<JsonElement[]>("api/Gates/List"));
        // A client with no user gets 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().GetAsync("api/Gates/List")).StatusCode);
    }

    [Fact]
    public async Task AlarmsCountersAndHistoryOverAPeriod()
    {
        var user = await service.NewUser();
        var gate = NewGate(service, user.LibraryId);
        // Two fixed days. The period string below runs from the first day's midnight to the second
        // day's last second.
        var day1 = new DateTime(2024, 3, 1);
        var day2 = new DateTime(2024, 3, 2);
        using (var db = service.Db())
        {
            db.Add(new LibBook { BookCode = "TAG-1", BookName = "War and Peace", IsBook = 1, LibraryId = user.LibraryId, DateCreated = DateTime.Now });
            // Four alarms: two on day 1, one on day 2, and one five days after day 2 that falls
            // outside the period.
            db.AddRange(new MonGatesEa { GateId = gate, DateValue = day1.AddHours(10), Uid = "TAG-1" },
                        new MonGatesEa { GateId = gate, DateValue = day1.AddHours(11), Uid = "TAG-2" },
                        new MonGatesEa { GateId = gate, DateValue = day2.AddHours(9), Uid = "TAG-1" },
                        new MonGatesEa { GateId = gate, DateValue = day2.AddDays(5), Uid = "TAG-3" });
            // Counter rows. Day 1 sums to 5+3=8 in and 2+4=6 out; day 2 has 7 in and 7 out.
            db.AddRange(new MonGatesCounter { GateId = gate, DateValue = day1.AddHours(10), ValueIn = 5, ValueOut = 2 },
                        new MonGatesCounter { GateId = gate, DateValue = day1.AddHours(12), ValueIn = 3, ValueOut = 4 },
                        new MonGatesCounter { GateId = gate, DateValue = day2.AddHours(12), ValueIn = 7, ValueOut = 7 });
            db.SaveChanges();
        }
        var period = $"gateID={gate}&dateStart=2024-03-01T00:00:00&dateEnd=2024-03-02T23:59:59";

        var alarms = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Gates/Alarms?" + period);
        // Alarms are grouped per calendar day: day 1 has 2 (TAG-1 and TAG-2), day 2 has 1, and the
        // TAG-3 alarm is outside the period.
        Assert.Equal(new[] { (day1, 2), (day2, 1) }, alarms.Select(a => (a.GetProperty("date").GetDateTime(), a.GetProperty("alarmsCount").GetInt32())));

        var counters = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Gates/Counters?" + period);
        // Per-day sums of ValueIn and ValueOut from the counter rows above.
        Assert.Equal(new[] { (day1, 8, 6), (day2, 7, 7) },
            counters.Select(c => (c.GetProperty("date").GetDateTime(), c.GetProperty("valueIn").GetInt32(), c.GetProperty("valueOut").GetInt32())));

        // First page of two rows in the period. rowsCount holds the total, 3, because the fourth
        // alarm falls outside the period.
        var history = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Gates/History?" + period + "&sortDirection=1&rowsOnPage=2&rowsOffset=0");
        Assert.Equal(new[] { "TAG-1", "TAG-2" }, history.Select(h => h.GetProperty("uid").GetString()));
        Assert.Equal(3, history[0].GetProperty("rowsCount").GetInt64());
        // Tags are matched to library books by book code. TAG-1 shows the book's name, and TAG-2,
        // which has no book, shows null.
        Assert.Equal("War and Peace", history[0].GetProperty("bookName").GetString());
        Assert.Equal(JsonValueKind.Null, history[1].GetProperty("bookName").ValueKind);

        // The search matches the book name regardless of case. Only TAG-1 has a book, so both hits
        // are its two alarms.
        var found = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Gates/History?gateID={gate}&searchString=peace");
        Assert.Equal(2, found.Length);
        Assert.All(found, h => Assert.Equal("TAG-1", h.GetProperty("bookCode").GetString()));
    }

    [Fact]
    public async Task MonitoringFiltersByEventTypeAndPages()
    {
        var user = await service.NewUser();
        var gate = NewGate(service, user.LibraryId);
        using (var db = service.Db())
        {
            var errors = new MonEventType { Name = "Errors" };
            var info = new MonEventType { Name = "Info" };
            db.AddRange(errors, info);
            db.SaveChanges();
            var lost = new MonEvent { Name = "Connection lost", EventTypeId = errors.Id };
            var started = new MonEvent { Name = "Started", EventTypeId = info.Id };
            db.AddRange(lost, started);
            db.SaveChanges();
            // Three history rows an hour apart: one Info event, then two Errors events with Count
            // 4 and Count 1.
            db.AddRange(new MonGatesEventHistory { GateId = gate, EventId = started.Id, DateValue = DateTime.Now.AddHours(-3), Count = 1 },
                        new MonGatesEventHistory { GateId = gate, EventId = lost.Id, DateValue = DateTime.Now.AddHours(-2), Count = 4 },
                        new MonGatesEventHistory { GateId = gate, EventId = lost.Id, DateValue = DateTime.Now.AddHours(-1), Count = 1 });
            db.SaveChanges();

            var all = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Gates/Monitoring?gateID={gate}");
            // With no filter or sort given, the rows come oldest first.
            Assert.Equal(new[] { "Started", "Connection lost", "Connection lost" }, all.Select(m => m.GetProperty("eventName").GetString()));

            // filterID takes an event type Id, so only the two Errors rows qualify. With this sort
            // and one row per page, the row with Count 4 comes first.
            var page = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/Gates/Monitoring?gateID={gate}&filterID={errors.Id}&sortID=4&sortDirection=1&rowsOnPage=1");
            var row = Assert.Single(page);
            Assert.Equal(4, row.GetProperty("count").GetInt32());
            Assert.Equal("Errors", row.GetProperty("eventTypeName").GetString());
            // rowsCount is the filtered total, 2, not the page size.
            Assert.Equal(2, row.GetProperty("rowsCount").GetInt64());
        }
    }
}

[Collection("Service")]
public class LibrarianTests(ServiceFixture service)
{
    [Fact]
    public async Task AddEditAndListOwnPatrons()
    {
        var user = await service.NewUser();
        // POST returns the new patron's Id.
        var add = await user.Client.PostAsJsonAsync("api/Patrons", new { Name = "Ivanov Ivan", AbisCode = "A-100", RfidCode = "CARD-1", SerialNumber = "S-2", Email = "ivanov@example.org" });
        var ivanov = await add.Content.ReadFromJsonAsync<int>();
        Assert.True(ivanov > 0);
        // The second patron has no RFID code and no email.
        var petrov = await (await user.Client.PostAsJsonAsync("api/Patrons", new { Name = "Petrov Petr", AbisCode = "A-200", SerialNumber = "S-1" })).Content.ReadFromJsonAsync<int>();

        // With sortID=3 and direction 1, the second patron is listed first.
        var list = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/List?sortID=3&sortDirection=1");
        Assert.Equal(new[] { petrov, ivanov }, list.Select(p => p.GetProperty("id").GetInt32()));
        Assert.Equal("A-100", list[1].GetProperty("abisCode").GetString());
        Assert.Equal("CARD-1", list[1].GetProperty("rfidCode").GetString());
        Assert.Equal("ivanov@example.org", list[1].GetProperty("email").GetString());
        // isHaveCard follows whether an RFID code was given when the patron was created.
        Assert.True(list[1].GetProperty("isHaveCard").GetBoolean());
        Assert.False(list[0].GetProperty("isHaveCard").GetBoolean());

        var page = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/List?searchString=petr&rowsOnPage=10&rowsOffset=0");
        Assert.Equal(petrov, Assert.Single(page).GetProperty("id").GetInt32());
        // rowsCount is the total number of matches, here 1, not the page size.
        Assert.Equal(1, page[0].GetProperty("rowsCount").GetInt64());

        var put = await user.Client.PutAsJsonAsync("api/Patrons", new { ID = petrov, Name = "Petrov Pavel", AbisCode = "A-201", SerialNumber = "S-3", Email = "petrov@example.org" });
        // PUT returns the Id of the patron it changed.
        Assert.Equal(petrov, await put.Content.ReadFromJsonAsync<int>());
        // Searching by the new ABIS code finds the edited row.
        var edited = (await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/List?searchString=A-201")).Single();
        Assert.Equal("Petrov Pavel", edited.GetProperty("name").GetString());
        Assert.Equal("S-3", edited.GetProperty("serialNumber").GetString());

        // Another owner neither sees nor edits these patrons
        var other = await service.NewUser();
        // The other owner's list is empty.
        Assert.Empty(await other.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/List"));
        var foreign = await other.Client.PutAsJsonAsync("api/Patrons", new { ID = petrov, Name = "Hijacked" });
        // Editing another owner's patron returns -1 in the body.
        Assert.Equal(-1, await foreign.Content.ReadFromJsonAsync<int>());
        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().GetAsync("api/Patrons/List")).StatusCode);
    }

    [Fact]
    public async Task CardAndPhotoShowInListAndDashboard()
    {
        var user = await service.NewUser();
        var ids = new List<int>();
        foreach (var name in new[] { "Reader One", "Reader Two", "Reader Three" })
            ids.Add(await (await user.Client.PostAsJsonAsync("api/Patrons", new { Name = name })).Content.ReadFromJsonAsync<int>());

        // RFID codes and photos are set through their own endpoints, and each returns true on
        // success.
        Assert.True(await (await user.Client.PutAsJsonAsync("api/Patrons/Rfid", new { PatronID = ids[0], RfidCode = "EXTRA-1" })).Content.ReadFromJsonAsync<bool>());
        await user.Client.PutAsJsonAsync("api/Patrons/Rfid", new { PatronID = ids[1], RfidCode = "EXTRA-2" });
        Assert.True(await (await user.Client.PutAsJsonAsync("api/Patrons/Photo", new { PatronID = ids[0], Photo = new byte[] { 1, 2, 3 } })).Content.ReadFromJsonAsync<bool>());
        await user.Client.PutAsJsonAsync("api/Patrons/Photo", new { PatronID = ids[2], Photo = new byte[] { 4, 5 } });
        var foreign = await service.NewUser();
        Assert.False(await (await foreign.Client.PutAsJsonAsync("api/Patrons/Rfid", new { PatronID = ids[0], RfidCode = "HIJACK" })).Content.ReadFromJsonAsync<bool>());
        // A null photo from the other owner would clear the photo. The call returns false, and the
        // first patron's photo flag is still true below.
        Assert.False(await (await foreign.Client.PutAsJsonAsync("api/Patrons/Photo", new { PatronID = ids[0], Photo = (byte[])null })).Content.ReadFromJsonAsync<bool>());

        // With sortID=1 the list follows the order the three patrons were added, so index i is
        // ids[i].
        var list = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/List?sortID=1");
        Assert.Equal("EXTRA-1", list[0].GetProperty("rfidCode").GetString());
        Assert.Equal(new[] { true, false, true }, list.Select(p => p.GetProperty("isHavePhoto").GetBoolean()));
        Assert.Equal(new[] { true, true, false }, list.Select(p => p.GetProperty("isHaveCard").GetBoolean()));
        // The dashboard is one row of totals: 3 readers, 2 with a photo (first and third) and 2
        // with a card (first and second).
        var stats = (await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/Dashboard")).Single();
        Assert.Equal((3, 2, 2), (stats.GetProperty("readersCount").GetInt64(), stats.GetProperty("readersWithPhotoCount").GetInt64(),
            stats.GetProperty("readersWithRFIDCardCount").GetInt64()));

        // null removes the card and the photo
        await user.Client.PutAsJsonAsync("api/Patrons/Rfid", new { PatronID = ids[1], RfidCode = (string)null });
        await user.Client.PutAsJsonAsync("api/Patrons/Photo", new { PatronID = ids[2], Photo = (byte[])null });
        // The second patron's card and the third patron's photo were cleared with null, so each
        // total drops by one to 1.
        stats = (await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/Dashboard")).Single();
        Assert.Equal((3, 1, 1), (stats.GetProperty("readersCount").GetInt64(), stats.GetProperty("readersWithPhotoCount").GetInt64(),
            stats.GetProperty("readersWithRFIDCardCount").GetInt64()));

        // An owner with no patrons still gets one dashboard row, with zero readers.
        var other = (await (await service.NewUser()).Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/Dashboard")).Single();
        Assert.Equal(0, other.GetProperty("readersCount").GetInt64());
    }
}
