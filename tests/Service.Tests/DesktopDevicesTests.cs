/*
 * Exercises the desktop workplace endpoints end to end. Reader types are seeded in the database,
 * then workplaces are posted with a master reader and an optional slave reader, listed, read back
 * through Info, edited, shown as current and deleted. A second test seeds hourly MonDeviceDatum
 * rows and checks the history summary and the per-hour monitoring figures. A third checks the
 * zipped configuration file. Each test makes its own users, and the second user shows that one
 * owner's rows do not reach another.
 */
using System.IO.Compression;
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Service.Models.AppDbContext;
using Xunit;
using static Service.Tests.TestRows;

namespace Service.Tests;

[Collection("Service")]
public class DesktopDevicesTests(ServiceFixture service)
{
    /// <summary>
    /// Sends the body as JSON to the single api/DesktopDevices route with whatever verb is given.
    /// It requires 200 OK and returns the Guid the service answers with, so POST, PUT and DELETE
    /// all share it.
    /// </summary>
    static async Task<Guid> Send(TestUser user, HttpMethod method, object body)
    {
        var response = await user.Client.SendAsync(new HttpRequestMessage(method, "api/DesktopDevices") { Content = JsonContent.Create(body) });
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await response.Content.ReadFromJsonAsync<Guid>();
    }

    // Reader types: a master and a slave model, each of its own configuration type (ids above 1: the config stores id - 1, 0 = none)
    (MonDeviceType master, MonDeviceType slave) NewTypes()
    {
        using var db = service.Db();
        // Takes the highest config type id, or 0 on an empty table, and adds 2. New ids are
        // therefore at least 2 even on an empty table; for example, a maximum of 5 gives ids 7 and
        // 8.
        var cfgId = (db.Set<MonDeviceCfgType>().Max(t => (int?)t.Id) ?? 0) + 2;
        db.AddRange(new MonDeviceCfgType { Id = cfgId, Name = "ISO15693" }, new MonDeviceCfgType { Id = cfgId + 1, Name = "ISO14443" });
        // Each reader type gets its own config type, so typeCFGID tells master from slave in later
        // asserts.
        var types = (new MonDeviceType { Name = "Мастер", DeviceCfgTypeId = cfgId }, new MonDeviceType { Name = "Слейв", DeviceCfgTypeId = cfgId + 1 });
        db.AddRange(types.Item1, types.Item2);
        db.SaveChanges();
        return types;
    }

    /// <summary>
    /// Builds a reader settings body. A null port means no manual connection. The eas flag picks
    /// the ISO15693 serial flag plus the EAS fields (the three AFI values and extra port COM4);
    /// otherwise it picks the ISO14443 flag with an empty extra port.
    /// </summary>
    static object Reader(MonDeviceType type, string port, bool eas) => new
    {
        typeCFGID = type.DeviceCfgTypeId, port, isManualConnect = port != null, is15693SN = eas, is14443SN = !eas, isEAS = eas,
        afi = eas ? "1234" : null, afion = eas ? "07" : null, afioff = eas ? "C2" : null, portAdditional = eas ? "COM4" : ""
    };

    // The list row as Info's query (System.Text.Json names CFG2 "cfG2")
    static string InfoQuery(JsonElement d) => string.Join("&", d.EnumerateObject().Where(p => p.Value.ValueKind != JsonValueKind.Null)
        .Select(p => $"{p.Name}={Uri.EscapeDataString(p.Value.ToString())}"));

    [Fact]
    public async Task WorkplacesAreAddedReadEditedAndDeleted()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var (master, slave) = NewTypes();
        var types = await Get(user, "api/DesktopDevices/Types");
        Assert.Contains(types.EnumerateArray(), t => t.GetProperty("id").GetInt32() == slave.Id && t.GetProperty("typeCFGID").GetInt32() == slave.DeviceCfgTypeId && t.GetProperty("typeName").GetString() == "ISO14443");

        // The first workplace has a master on COM3 with EAS and a slave with no port. The second
        // has a master only.
        var pair = await Send(user, HttpMethod.Post, new { name = "Абонемент", typeID = master.Id, libraryID = user.LibraryId,
            workplace = new { desktopReaderMaster = Reader(master, "COM3", true), desktopReaderSlave = Reader(slave, null, false) } });
        var single = await Send(user, HttpMethod.Post, new { name = "Читальный зал", typeID = master.Id, libraryID = user.LibraryId,
            workplace = new { desktopReaderMaster = Reader(master, "COM5", false) } });
        var list = await Get(user, "api/DesktopDevices/List?libraryID=" + user.LibraryId);
        // The list is expected in this order, carrying the ids returned by the two posts.
        Assert.Equal(new[] { (pair, "Абонемент"), (single, "Читальный зал") }, list.EnumerateArray().Select(d => (d.GetProperty("id").GetGuid(), d.GetProperty("name").GetString())));
        // A freshly added workplace reports isOnline 0 and the master type's name.
        Assert.Equal(("Мастер", 0), (list[0].GetProperty("typeName").GetString(), list[0].GetProperty("isOnline").GetInt32()));
        // The other user's list is empty even without a libraryID filter.
        Assert.Empty((await Get(other, "api/DesktopDevices/List")).EnumerateArray());

        // Info takes the list row itself as its query string. It answers an array whose first
        // element is the workplace's full setup.
        var info = (await Get(user, "api/DesktopDevices/Info?" + InfoQuery(list[0])))[0];
        var m = info.GetProperty("desktopReaderMaster");
        var s = info.GetProperty("desktopReaderSlave");
        // The master reads back with the workplace's name and every field posted above, including
        // the COM4 extra port that only the EAS variant sends.
        Assert.Equal((master.Id, master.DeviceCfgTypeId, "Абонемент", "COM3", "COM4", true, true, true, false),
            (m.GetProperty("id").GetInt32(), (int?)m.GetProperty("typeCFGID").GetInt32(), m.GetProperty("name").GetString(), m.GetProperty("port").GetString(), m.GetProperty("portAdditional").GetString(),
             m.GetProperty("isManualConnect").GetBoolean(), m.GetProperty("is15693SN").GetBoolean(), m.GetProperty("isEAS").GetBoolean(), m.GetProperty("is14443SN").GetBoolean()));
        Assert.Equal(("1234", "07", "C2"), (m.GetProperty("afi").GetString(), m.GetProperty("afion").GetString(), m.GetProperty("afioff").GetString()));
        // The slave's null port reads back as JSON null, and isManualConnect is false because
        // Reader derived it from port != null.
        Assert.Equal((slave.Id, slave.DeviceCfgTypeId, false, true, JsonValueKind.Null), (s.GetProperty("id").GetInt32(), (int?)s.GetProperty("typeCFGID").GetInt32(),
            s.GetProperty("isManualConnect").GetBoolean(), s.GetProperty("is14443SN").GetBoolean(), s.GetProperty("port").ValueKind));
        var singleInfo = (await Get(user, "api/DesktopDevices/Info?" + InfoQuery(list[1])))[0];
        Assert.Equal("COM5", singleInfo.GetProperty("desktopReaderMaster").GetProperty("port").GetString());
        // With no slave posted, desktopReaderSlave is null rather than an empty object.
        Assert.Equal(JsonValueKind.Null, singleInfo.GetProperty("desktopReaderSlave").ValueKind);

        // PUT replaces the whole workplace: sending only a master leaves no slave. The answer is
        // the same id.
        Assert.Equal(pair, await Send(user, HttpMethod.Put, new { deviceID = pair, name = "Абонемент 2", typeID = master.Id, libraryID = user.LibraryId,
            workplace = new { desktopReaderMaster = Reader(master, "COM7", false) } }));
        list = await Get(user, "api/DesktopDevices/List");
        Assert.Equal("Абонемент 2", list[0].GetProperty("name").GetString());
        info = (await Get(user, "api/DesktopDevices/Info?" + InfoQuery(list[0])))[0];
        Assert.Equal(("COM7", false), (info.GetProperty("desktopReaderMaster").GetProperty("port").GetString(), info.GetProperty("desktopReaderMaster").GetProperty("isEAS").GetBoolean()));
        Assert.Equal(JsonValueKind.Null, info.GetProperty("desktopReaderSlave").ValueKind);

        // Current finds the workplace by id only for its owner; the other user gets an empty
        // array.
        var current = Assert.Single((await Get(user, "api/DesktopDevices/Current?deviceID=" + pair)).EnumerateArray());
        Assert.Equal(("Library", "Абонемент 2"), (current.GetProperty("libraryName").GetString(), current.GetProperty("workplaceName").GetString()));
        Assert.Empty((await Get(other, "api/DesktopDevices/Current?deviceID=" + pair)).EnumerateArray());

        var card = new { deviceID = pair, workplace = new { desktopReaderMaster = Reader(master, "COM7", false) } };
        // Delete answers the deleted id the first time and Guid.Empty once the workplace is gone.
        // The second workplace stays in the list.
        Assert.Equal(pair, await Send(user, HttpMethod.Delete, card));
        Assert.Equal(single, Assert.Single((await Get(user, "api/DesktopDevices/List")).EnumerateArray()).GetProperty("id").GetGuid());
        Assert.Equal(Guid.Empty, await Send(user, HttpMethod.Delete, card));
        // A client without a token is refused with 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().GetAsync("api/DesktopDevices/List")).StatusCode);
    }

    [Fact]
    public async Task HistoryAndMonitoringShowHourlyActivity()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var (master, _) = NewTypes();
        var idle = await Send(user, HttpMethod.Post, new { name = "A idle", typeID = master.Id, libraryID = user.LibraryId, workplace = new { desktopReaderMaster = Reader(master, null, false) } });
        var busy = await Send(user, HttpMethod.Post, new { name = "B busy", typeID = master.Id, libraryID = user.LibraryId, workplace = new { desktopReaderMaster = Reader(master, null, false) } });
        var today = DateTime.Today;
        using (var db = service.Db())
        {
            // Rows for the busy device: hour 9 has 3 ok and 1 error reading, hour 11 has only 2
            // errors, and yesterday's hour 15 is all zero.
            db.AddRange(new MonDeviceDatum { DeviceId = busy, DateValue = today, HourValue = 9, SoftOnlineCount = 1, DeviceOkCount = 3, DeviceErrorCount = 1 },
                        new MonDeviceDatum { DeviceId = busy, DateValue = today, HourValue = 11, SoftOnlineCount = 1, DeviceOkCount = 0, DeviceErrorCount = 2 },
                        new MonDeviceDatum { DeviceId = busy, DateValue = today.AddDays(-1), HourValue = 15, SoftOnlineCount = 0, DeviceOkCount = 0, DeviceErrorCount = 0 });
            db.SaveChanges();
        }

        // sortID 2 with direction 1 is expected to put the busy device first. rowsCount carries
        // the total of 2 on every row.
        var history = await Get(user, $"api/DesktopDevices/History?libraryID={user.LibraryId}&sortID=2&sortDirection=1&rowsOnPage=10");
        // Last device activity is expected at hour 9, the latest hour today with ok readings. Last
        // software activity is expected at hour 11, the latest with SoftOnlineCount 1. The idle
        // device has null for both.
        Assert.Equal(new[] { (busy, (DateTime?)today.AddHours(9), (DateTime?)today.AddHours(11), 2L), (idle, null, null, 2L) },
            history.EnumerateArray().Select(h => (h.GetProperty("deviceID").GetGuid(), Time(h.GetProperty("lastDeviceActivity")), Time(h.GetProperty("lastSoftwareActivity")), h.GetProperty("rowsCount").GetInt64())));
        // One row per page at offset 1 returns a single row.
        Assert.Single((await Get(user, "api/DesktopDevices/History?rowsOnPage=1&rowsOffset=1")).EnumerateArray());
        Assert.Empty((await Get(other, "api/DesktopDevices/History")).EnumerateArray());

        var monitoring = await Get(user, $"api/DesktopDevices/Monitoring?deviceID={busy}&selectedDate={today:yyyy-MM-dd}");
        // Worked numbers: hour 9 gives 3 ok out of 3 + 1 readings = 75 percent, and hour 11 gives
        // 0 out of 2 = 0. Both hours are expected with state 2.
        Assert.Equal(new[] { (9, 75m, 2), (11, 0m, 2) }, monitoring.EnumerateArray().Select(x => (x.GetProperty("hourValue").GetInt32(), x.GetProperty("deviceOKCountPercent").GetDecimal(), x.GetProperty("deviceStateID").GetInt32())));
        // Yesterday's all-zero row is expected with state 0.
        Assert.Equal(0, (await Get(user, $"api/DesktopDevices/Monitoring?deviceID={busy}&selectedDate={today.AddDays(-1):yyyy-MM-dd}"))[0].GetProperty("deviceStateID").GetInt32());
        Assert.Empty((await Get(other, $"api/DesktopDevices/Monitoring?deviceID={busy}&selectedDate={today:yyyy-MM-dd}")).EnumerateArray());
    }

    /// <summary>
    /// Maps JSON null to null so that devices without activity still compare in a tuple.
    /// </summary>
    static DateTime? Time(JsonElement e) => e.ValueKind == JsonValueKind.Null ? null : e.GetDateTime();

    [Fact]
    public async Task ConfigIsZipOfCfg3WithDeviceAndConnection()
    {
        var user = await service.NewUser();
        // A random device id that is stored nowhere is enough, since the file only echoes the
        // query values.
        var device = Guid.NewGuid();
        var response = await user.Client.GetAsync($"api/DesktopDevices/Config?deviceID={device}&connectionString={Uri.EscapeDataString("https://library.example/api.svc")}");
        Assert.Equal("application/zip", response.Content.Headers.ContentType.MediaType);
        using var zip = new ZipArchive(await response.Content.ReadAsStreamAsync());
        var entry = Assert.Single(zip.Entries);
        Assert.Equal("easybook_rfid.cfg3", entry.FullName);
        using var reader = new StreamReader(entry.Open(), Encoding.UTF8);
        // The single entry holds two key=value lines ending in CRLF, read as UTF-8, with the
        // connection string unescaped.
        Assert.Equal($"DeviceID={device}\r\nConnectionString=https://library.example/api.svc\r\n", reader.ReadToEnd());
    }
}
