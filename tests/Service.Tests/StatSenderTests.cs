/*
 * Integration tests for the anonymous statistics-sender API under api.svc/stat, where every call
 * is a POST with a JSON body. Two helpers send a call and check for HTTP 200: one reads back a
 * list of rows, the other expects a true result. The first test registers owners, libraries,
 * internal payment data and the sender's own service row, then reads each back. The second test
 * seeds monitoring rows for two owners straight through the database. It then checks that each
 * read returns only one owner's rows, and that passing LastID returns only rows with a higher id.
 */
using System.Net;
using System.Net.Http.Json;
using Service.Models.AppDbContext;
using Xunit;
using static Service.Tests.TestRows;

namespace Service.Tests;

/// <summary>
/// api.svc/stat: анонимный API отправителя статистики.
/// </summary>
[Collection("Service")]
public class StatSenderTests(ServiceFixture service)
{
    /// <summary>
    /// Posts an empty JSON object when no body is given, so reads without filters still send a
    /// valid body.
    /// </summary>
    static async Task<List<T>> Post<T>(HttpClient client, string action, object body = null)
    {
        var response = await client.PostAsJsonAsync("api.svc/stat/" + action, body ?? new { });
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await response.Content.ReadFromJsonAsync<List<T>>();
    }

    /// <summary>
    /// Used for the write calls, which answer with a boolean; a false result fails the test even
    /// when the status is 200.
    /// </summary>
    static async Task Send(HttpClient client, string action, object body)
    {
        var response = await client.PostAsJsonAsync("api.svc/stat/" + action, body);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.True(await response.Content.ReadFromJsonAsync<bool>());
    }

    [Fact]
    public async Task OwnersLibrariesInternalsAndServicesAreRegistered()
    {
        var client = service.CreateClient();
        var owner = Guid.NewGuid();
        // Repeating OwnerModify with the same Guid updates that owner rather than adding a second
        // one, as the Single check below shows.
        await Send(client, "OwnerModify", new { Guid = owner, Name = "Stat owner", Version = 0 });
        await Send(client, "OwnerModify", new { Guid = owner, Name = "Renamed owner", Version = 32767 }); // the licence version is not taken from the call
        var o = Assert.Single(await Post<StatOwnersGet_Result>(client, "OwnersGet"), x => x.ID == owner);
        Assert.Equal(("Renamed owner", 0), (o.Name, o.Version));

        var library = Guid.NewGuid();
        await Send(client, "LibraryModify", new { Guid = library, Name = "Lib", FullName = "Library full", Phone = "1", TagServiceCount = 3, OwnerID = owner });
        // The second call leaves out Phone, and Phone then reads back as null, so each
        // LibraryModify overwrites every field rather than merging with the stored row.
        await Send(client, "LibraryModify", new { Guid = library, Name = "Lib 2", FullName = "Library full", Manager = "M", TagServiceCount = 4, OwnerID = owner });
        var l = Assert.Single(await Post<StatLibrariesGet_Result>(client, "LibrariesGet", new { OwnerID = owner }));
        Assert.Equal((library, "Lib 2", "Library full", "M", null, 4), (l.ID.Value, l.Name, l.FullName, l.Manager, l.Phone, l.TagServiceCount));
        // A filter on an unknown owner gives an empty list, not an error.
        Assert.Empty(await Post<StatLibrariesGet_Result>(client, "LibrariesGet", new { OwnerID = Guid.NewGuid() }));

        var paid = new DateTime(2030, 1, 2, 3, 4, 5);
        // The call names no owner or internal row, and afterwards every internal row holds these
        // values, as the Assert.All below expects.
        await Send(client, "InternalUpdate", new { PaymentDate = paid, PaymentDemoMode = 1, LastDeviceDataID = 7, LastStationEventsID = 9 });
        var internals = await Post<StatInternalsGet_Result>(client, "InternalsGet");
        // Owner registration also created an internal row, linked through Owners.InternalId, which
        // must appear in the list.
        Assert.Contains(internals, i => i.ID == service.Db().Owners.Single(x => x.Id == owner).InternalId);
        Assert.All(internals, i => Assert.Equal((paid, 1, 7, 9), (i.PaymentDate.Value, i.PaymentDemoMode.Value, i.LastDeviceDataID.Value, i.LastStationEventsID.Value)));

        var user = await service.NewUser();
        int serviceId;
        using (var db = service.Db())
            serviceId = Save(db, new MonService { TypeId = Save(db, new MonServiceType { Name = "TagService" }).Id, LibraryId = user.LibraryId, Version = "1.0" }).Id;
        // Отправитель статистики отмечает на связи свою строку службы; версия другой службы библиотеки остаётся
        await Send(client, "ServiceOnlineSet", new { LibraryID = user.LibraryId, Version = "2.0" });
        // The second call must update the sender's row rather than add a new one: the owner then
        // has exactly two services, the seeded one and the sender's, and the sender's row shows
        // 2.1.
        await Send(client, "ServiceOnlineSet", new { LibraryID = user.LibraryId, Version = "2.1" });
        var services = await Post<StatServicesGet_Result>(client, "ServicesGet", new { OwnerID = user.OwnerId });
        Assert.Equal(2, services.Count);
        Assert.Equal("1.0", services.Single(x => x.ID == serviceId).Version);
        var sender = services.Single(x => x.ID != serviceId);
        Assert.Equal("2.1", sender.Version);
        // DateLastOnline is set to the current time on the call, so it must fall within the last
        // five minutes.
        Assert.True(service.Db().Set<MonService>().Single(x => x.Id == sender.ID).DateLastOnline > DateTime.Now.AddMinutes(-5));
        Assert.Empty(await Post<StatServicesGet_Result>(client, "ServicesGet", new { OwnerID = Guid.NewGuid() }));
    }

    [Fact]
    public async Task FiguresAreReadForOwnerAfterLastId()
    {
        var a = await service.NewUser();
        var b = await service.NewUser();
        // Holds the ids of owner a's first row of each kind; these serve as LastID values, so that
        // exactly the second row is expected back.
        var ids = new Dictionary<string, int>();
        Guid gateA = default, deviceA = default, stationA = default, monoA = default;
        // Both owners get an identical set of rows, so any read that ignored the owner filter
        // would return two of something.
        foreach (var u in new[] { a, b })
        {
            using var db = service.Db();
            var gType = Save(db, new MonGateType { Name = "EAS" });
            var gate = Save(db, new MonGate { Id = Guid.NewGuid(), Name = "Gate", Ip = "gate.local", Port = 5, TypeId = gType.Id, LibraryId = u.LibraryId, DateCreated = DateTime.Now,
                CfgTypeId = Save(db, new MonGateCfgType { Name = "cfg", TypeId = gType.Id }).Id });
            var mono = Save(db, new MonMonoGateCountDevice { Id = Guid.NewGuid(), Name = "Counter", Ip = "counter.local", Port = 6, GateId = gate.Id, DateCreated = DateTime.Now });
            var device = Save(db, new MonDevice { Id = Guid.NewGuid(), Name = "Desk", TypeId = Save(db, new MonDeviceType { Name = "d" }).Id, LibraryId = u.LibraryId, DateCreated = DateTime.Now });
            var station = Save(db, new MonStation { Id = Guid.NewGuid(), Name = "Station", Sn = "SN1", StationTypeId = Save(db, new MonStationType { Name = "s" }).Id, LibraryId = u.LibraryId, DateCreated = DateTime.Now });
            for (var i = 1; i <= 2; i++)
            {
                // Only owner a's pass with i = 1 records ids; owner b's rows are created later and
                // get higher ids, but the owner filter must still exclude them.
                var first = u == a && i == 1;
                var eas = Save(db, new MonGatesEa { GateId = gate.Id, DateValue = DateTime.Now, Uid = "U" + i });
                var counter = Save(db, new MonGatesCounter { GateId = gate.Id, DateValue = DateTime.Now, ValueIn = i, ValueOut = 10 + i });
                var gEvent = Save(db, new MonGatesEventHistory { GateId = gate.Id, DateValue = DateTime.Now, EventId = 3, Comment = "E" + i, Count = i });
                var data = Save(db, new MonDeviceDatum { DeviceId = device.Id, DateValue = DateTime.Now, HourValue = i, SoftOnlineCount = i, DeviceOkCount = i, DeviceErrorCount = 0 });
                var sEvent = Save(db, new MonStationsEventHistory { StationId = station.Id, DateEvent = DateTime.Now, EventId = 1, Count = i, Message = "M" + i, UserCode = "R" + i });
                if (first) ids = new() { ["eas"] = eas.Id, ["counter"] = counter.Id, ["event"] = gEvent.Id, ["data"] = data.Id, ["station"] = sEvent.Id };
            }
            // Keeps owner a's entity ids for the assertions after the loop; owner b's are not
            // kept.
            if (u == a) (gateA, deviceA, stationA, monoA) = (gate.Id, device.Id, station.Id, mono.Id);
        }

        var client = service.CreateClient();
        // Every read below filters on owner a, whose library holds one gate, counter, device and
        // station.
        var owner = new { OwnerID = a.OwnerId };
        var g = Assert.Single(await Post<StatGatesInfoGet_Result>(client, "GatesInfoGet", owner));
        Assert.Equal((gateA, "Gate", "gate.local", 5, a.LibraryId), (g.ID.Value, g.Name, g.IP, g.Port.Value, g.LibraryID.Value));
        var m = Assert.Single(await Post<StatMonoGateCountDevicesGet_Result>(client, "MonoGateCountDevicesGet", owner));
        Assert.Equal((monoA, "counter.local", gateA, a.LibraryId), (m.ID.Value, m.IP, m.GateID.Value, m.LibraryID.Value));
        var d = Assert.Single(await Post<StatDevicesGet_Result>(client, "DevicesGet", owner));
        Assert.Equal((deviceA, "Desk", a.LibraryId), (d.ID.Value, d.Name, d.LibraryID.Value));
        var s = Assert.Single(await Post<StatStationsGet_Result>(client, "StationsGet", owner));
        Assert.Equal((stationA, "SN1", a.LibraryId), (s.ID.Value, s.SN, s.LibraryID.Value));

        // Все строки владельца, затем только после LastID
        Assert.Equal(["U1", "U2"], (await Post<StatGatesEasGet_Result>(client, "GatesEASGet", owner)).Select(x => x.UID));
        // LastID is the id of U1's row, so only the later U2 row remains.
        Assert.Equal(["U2"], (await Post<StatGatesEasGet_Result>(client, "GatesEASGet", new { a.OwnerId, LastID = ids["eas"] })).Select(x => x.UID));
        var c = Assert.Single(await Post<StatGatesCountersGet_Result>(client, "GatesCountersGet", new { a.OwnerId, LastID = ids["counter"] }));
        // The row after the LastID is the one from i = 2, hence ValueIn 2 and ValueOut 10 + 2 =
        // 12.
        Assert.Equal((2, 12, gateA), (c.ValueIn.Value, c.ValueOut.Value, c.GateID.Value));
        Assert.Equal(2, (await Post<StatGatesEventHistoryGet_Result>(client, "GatesEventHistoryGet", owner)).Count);
        var e = Assert.Single(await Post<StatGatesEventHistoryGet_Result>(client, "GatesEventHistoryGet", new { a.OwnerId, LastID = ids["event"] }));
        Assert.Equal(("E2", 2, 3), (e.Comment, e.Count.Value, e.EventID.Value));
        Assert.Equal(2, (await Post<StatDeviceDataGet_Result>(client, "DeviceDataGet", owner)).Count);
        var dd = Assert.Single(await Post<StatDeviceDataGet_Result>(client, "DeviceDataGet", new { a.OwnerId, LastID = ids["data"] }));
        Assert.Equal((deviceA, 2, 2), (dd.DeviceID.Value, dd.HourValue.Value, dd.DeviceOKCount.Value));
        Assert.Equal(2, (await Post<StatStationsEventHistoryGet_Result>(client, "StationsEventHistoryGet", owner)).Count);
        var se = Assert.Single(await Post<StatStationsEventHistoryGet_Result>(client, "StationsEventHistoryGet", new { a.OwnerId, LastID = ids["station"] }));
        Assert.Equal((stationA, "M2", "R2", 1), (se.StationID.Value, se.Message, se.UserCode, se.EventID.Value));
    }
}
