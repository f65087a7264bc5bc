/*
 * Integration tests that post JSON to the anonymous api.svc/bbp actions through the fixture's HTTP
 * client and then read the monitor tables through a fresh database context from the same fixture.
 * The first test sends one installation's owner, library, snapshot, services, stations, gates and
 * devices, some of them twice with the same key, and checks the stored fields. The second runs
 * five event and data kinds through add, partial clear and full clear for two installations.
 */
using System.Net;
using System.Net.Http.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

/// <summary>
/// api.svc/bbp: анонимный API, который принимает снимки мониторинга других установок в таблицы monitor_*.
/// </summary>
[Collection("Service")]
public class SynchronizationTests(ServiceFixture service)
{
    /// <summary>
    /// xUnit creates a new class instance for each test, so each test gets its own client.
    /// </summary>
    readonly HttpClient client = service.CreateClient();

    /// <summary>
    /// Fails the test unless the response is HTTP 200 and its body deserializes to true; a 200
    /// whose body is false still fails.
    /// </summary>
    async Task Send(string action, object body)
    {
        var response = await client.PostAsJsonAsync("api.svc/bbp/" + action, body);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.True(await response.Content.ReadFromJsonAsync<bool>());
    }

    [Fact]
    public async Task OwnersLibrariesInternalsServicesStationsGatesDevicesAreAdded()
    {
        // Fresh Guids keep these rows apart from rows left by earlier runs in the shared database,
        // so each Single query below matches exactly one row.
        Guid internalGuid = Guid.NewGuid(), owner = Guid.NewGuid(), library = Guid.NewGuid(), station = Guid.NewGuid(), gate = Guid.NewGuid(), device = Guid.NewGuid();
        var paid = new DateTime(2030, 5, 6, 7, 8, 9);
        await Send("OwnerAdd", new { InternalGuid = internalGuid, ID = owner, NameOriginal = "Remote owner", Version = 0 });
        await Send("LibraryAdd", new { InternalGuid = internalGuid, LibraryID = library, OwnerID = owner, Name = "Remote library", FullName = "Full", Phone = "2", TagServiceCount = 2 });
        await Send("InternalsSnapshotAdd", new { Guid = internalGuid, Comment = "snapshot", PaymentDate = paid, PaymentDemoMode = 1, Ip = "remote.local" });
        await Send("InternalAddBySnapShot", new { G_UID_Snapshot = internalGuid, FirmID = 5, CustomName = "Remote" });
        await Send("ServiceSnapshotAdd", new { InternalGuid = internalGuid, ID = 1, TypeID = 2, Version = "1.0" });
        await Send("ServiceSnapshotAdd", new { InternalGuid = internalGuid, ID = 1, TypeID = 2, Version = "1.1" });
        await Send("StationAdd", new { LibraryID = library, ID = station, Name = "Station", StationTypeID = 3, Sn = "SN1", DateCreated = paid });
        await Send("StationAdd", new { LibraryID = library, ID = station, Name = "Station 2", StationTypeID = 3, Sn = "SN1", DateCreated = paid });
        await Send("GateAdd", new { LibraryID = library, ID = gate, Name = "Gate", TypeID = 1, IP = "gate.local", Port = 7, LastUpdate = paid });
        await Send("DeviceAdd", new { LibraryID = library, DeviceID = device, Name = "Desk", TypeID = 4 });

        using var db = service.Db();
        var o = db.Set<MonitorOwner>().Single(x => x.Id == owner);
        Assert.Equal((internalGuid, "Remote owner"), (o.InternalGuid, o.NameOriginal));
        var l = db.Set<MonitorLibrary>().Single(x => x.Id == library);
        Assert.Equal((owner, "Remote library", "Full", "2", 2), (l.OwnerId, l.Name, l.FullName, l.Phone, l.TagServiceCount.Value));
        var snapshot = db.Set<MonitorInternalsSnapshot>().Single(x => x.Guid == internalGuid);
        Assert.Equal(("snapshot", paid, "remote.local"), (snapshot.Comment, snapshot.PaymentDate.Value, snapshot.Ip));
        var i = db.Set<MonitorInternal>().Single(x => x.Guid == internalGuid);
        Assert.Equal(("Remote", 5, paid, 1, "remote.local", "snapshot"), (i.CustomName, i.FirmId.Value, i.PaymentDate.Value, i.PaymentDemoMode.Value, i.Ip, i.Comment));
        // Assert.Single also proves the second ServiceSnapshotAdd did not insert a duplicate row.
        var s = Assert.Single(db.Set<MonitorServicesSnapshot>().Where(x => x.InternalGuid == internalGuid));
        Assert.Equal((1, 2, "1.1"), (s.IdLocal, s.TypeId, s.Version));
        var st = db.Set<MonitorStation>().Single(x => x.Id == station);
        Assert.Equal(("Station 2", 3, "SN1", library, paid), (st.Name, st.StationTypeId, st.Sn, st.LibraryId, st.DateCreated));
        var g = db.Set<MonitorGate>().Single(x => x.Id == gate);
        Assert.Equal(("Gate", "gate.local", 7, library), (g.Name, g.Ip, g.Port.Value, g.LibraryId));
        var d = db.Set<MonitorDevice>().Single(x => x.DeviceId == device);
        Assert.Equal(("Desk", 4, library), (d.Name, d.TypeId.Value, d.LibraryId));
    }

    [Fact]
    public async Task EventsAndDataAreAddedAndClearedPerInstallation()
    {
        Guid station = Guid.NewGuid(), gate = Guid.NewGuid(), device = Guid.NewGuid();
        // Each entry gives the add action, the clear action, a body builder taking an installation
        // guid and row number, and a query returning that installation's stored row ids.
        // MonitorDeviceDatum ids are cast to long so that every entry shares IQueryable<long>.
        var kinds = new (string Add, string Clear, Func<Guid, int, object> Body, Func<AppDbContext, Guid, IQueryable<long>> Ids)[]
        {
            ("StationEventAdd", "StationEventsClear", (g, id) => new { InternalGuid = g, ID = id, StationID = station, DateEvent = DateTime.Now, EventID = 1, Message = "m" + id, Count = id, UserCode = "R", PairID = 0 },
                (db, g) => db.Set<MonitorStationsEventHistory>().Where(x => x.InternalGuid == g).Select(x => x.Id)),
            ("GateEventAdd", "GateEventsClear", (g, id) => new { InternalGuid = g, ID = id, GateID = gate, DateValue = DateTime.Now, EventID = 2, Comment = "c", Count = id },
                (db, g) => db.Set<MonitorGatesEventHistory>().Where(x => x.InternalGuid == g).Select(x => x.Id)),
            ("GateAlarmsAdd", "GateAlarmsClear", (g, id) => new { InternalGuid = g, ID = id, GateID = gate, DateValue = DateTime.Now, Uid = "U" + id },
                (db, g) => db.Set<MonitorGatesEa>().Where(x => x.InternalGuid == g).Select(x => x.Id)),
            ("GateCountersAdd", "GateCountersClear", (g, id) => new { InternalGuid = g, ID = id, GateID = gate, DateValue = DateTime.Now, ValueIn = id, ValueOut = id },
                (db, g) => db.Set<MonitorGatesCounter>().Where(x => x.InternalGuid == g).Select(x => x.Id)),
            ("DeviceDataAdd", "DeviceDataClear", (g, id) => new { InternalGuid = g, ID = id, DeviceID = device, DateValue = DateTime.Now, HourValue = 9, SoftOnlineCount = 1, DeviceOkCount = id, DeviceErrorCount = 0 },
                (db, g) => db.Set<MonitorDeviceDatum>().Where(x => x.InternalGuid == g).Select(x => (long)x.Id)),
        };
        foreach (var kind in kinds)
        {
            // Две установки присылают строки с одинаковыми номерами; очистка первой с номера 2 не трогает вторую
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            foreach (var g in new[] { first, second })
                for (var id = 1; id <= 3; id++) await Send(kind.Add, kind.Body(g, id));
            using (var db = service.Db())
                Assert.Equal([1L, 2L, 3L], kind.Ids(db, first).OrderBy(x => x).ToList());
            // With StartID 2, rows 2 and 3 of the first installation are removed and row 1 stays.
            // The second installation keeps all three rows.
            await Send(kind.Clear, new { InternalGuid = first, StartID = 2 });
            using (var db = service.Db())
            {
                Assert.Equal([1L], kind.Ids(db, first).ToList());
                Assert.Equal(3, kind.Ids(db, second).Count());
            }
            // Without a StartID, all of the second installation's rows are cleared. Row 1 of the
            // first installation is left in place.
            await Send(kind.Clear, new { InternalGuid = second });
            using (var db = service.Db())
                Assert.Empty(kind.Ids(db, second));
        }

        using var check = service.Db();
        // The only station event left for this fresh station is row 1 of the first installation
        // from the last loop run, so the expected values are Message "m1", Count 1, UserCode "R"
        // and EventID 1.
        var e = check.Set<MonitorStationsEventHistory>().Single(x => x.StationId == station);
        Assert.Equal(("m1", 1, "R", 1), (e.Message, e.Count.Value, e.UserCode, e.EventId));
    }
}
