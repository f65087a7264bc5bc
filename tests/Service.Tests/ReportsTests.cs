/*
 * Tests the equipment reports by building, for each of two owners, the chain of rows a report
 * joins: libraries, gates, stations, safe keepers, desktop devices and access-control readers,
 * with their events. Most events are written straight to the database with Save, while several
 * tests send events through the device endpoints via Device, which covers that write path as well.
 * Each test reads owner a's period report and its Advanced report, whose today and overall counts
 * also include the rows stamped Now. Get<T> fails on any status other than 200 before it
 * deserializes the list.
 */
using System.Net;
using System.Net.Http.Json;
using Service.Models.AppDbContext;
using Xunit;
using static Service.Tests.TestRows;

namespace Service.Tests;

/// <summary>
/// Отчёты считаются по строкам, что записали устройства. Каждый тест кладёт одинаковые строки двум владельцам:
/// фигуры первого не должны включать строки второго. Период — 2–4 марта 2020, плюс по строке «сейчас» для расширенных отчётов.
/// </summary>
[Collection("Service")]
public class ReportsTests(ServiceFixture service)
{
    /// <summary>
    /// dateEnd counts as a whole day: rows at 10:00 on 4 March are included, so the period spans
    /// three days, the divisor behind every PerDay figure below.
    /// </summary>
    const string Period = "dateStart=2020-03-02&dateEnd=2020-03-04";
    /// <summary>
    /// Captured once for the class, so every row stamped Now shares one instant, which the today
    /// counts in the Advanced reports rely on.
    /// </summary>
    static readonly DateTime Now = DateTime.Now;
    /// <summary>
    /// Puts every period row at 10:00, well inside its day, so days 2, 3 and 4 all fall within
    /// Period.
    /// </summary>
    static DateTime PeriodDay(int day) => new(2020, 3, day, 10, 0, 0);
    // События станций из Stations.sql: выдача и возврат на станции самообслуживания; умная полка — взяли, поставили, возврат
    const int Checkout = 4, Return = 5, Put = 10, Taken = 11;

    /// <summary>
    /// LastUpdate is set only for alive stations, which the Advanced reports show as IsAlive; these
    /// tests pass type 2 for smart shelves and a type from StationType for other stations.
    /// </summary>
    static MonStation Station(AppDbContext db, Guid libraryId, string name, int typeId, bool alive = false) =>
        Save(db, new MonStation { Id = Guid.NewGuid(), Name = name, Sn = Guid.NewGuid().ToString(), StationTypeId = typeId, LibraryId = libraryId, DateCreated = Now, LastUpdate = alive ? Now : null });

    // Строка, которую пишет само устройство через свой API (api.svc/gate, api.svc/core, api.svc/it)
    async Task Device(string route, object body) =>
        Assert.Equal(HttpStatusCode.OK, (await service.CreateClient().PostAsJsonAsync("api.svc/" + route, body)).StatusCode);

    /// <summary>
    /// Adds a new station type on every call and returns its id, for stations that are not smart
    /// shelves.
    /// </summary>
    static int StationType(AppDbContext db) => Save(db, new MonStationType { Name = "Станция" }).Id;

    /// <summary>
    /// Writes one event row straight to the history; count may be null, and user is the reader code
    /// the reports count as distinct readers.
    /// </summary>
    static void StationEvent(AppDbContext db, MonStation s, DateTime date, int eventId, int? count, string user, string message = null) =>
        Save(db, new MonStationsEventHistory { StationId = s.Id, DateEvent = date, EventId = eventId, Count = count, UserCode = user, Message = message });

    /// <summary>
    /// Every gate gets its own gate type and configuration type, since the gate row refers to both.
    /// </summary>
    static MonGate Gate(AppDbContext db, Guid libraryId, string name, bool alive = false)
    {
        var type = Save(db, new MonGateType { Name = "EAS" });
        var cfg = Save(db, new MonGateCfgType { Name = "cfg", TypeId = type.Id });
        return Save(db, new MonGate { Id = Guid.NewGuid(), Name = name, TypeId = type.Id, CfgTypeId = cfg.Id, LibraryId = libraryId, DateCreated = Now, LastUpdate = alive ? Now : null });
    }

    /// <summary>
    /// Builds reader type, reader, entrance, a zone with the given direction, and an antenna on
    /// port 1 of the reader; the antenna links reader and zone, so its passes count for both the
    /// reader and the entrance.
    /// </summary>
    static (AcsReader reader, AcsEntrance entrance, AcsReaderAntenna antenna) Acs(AppDbContext db, Guid libraryId, string reader, string entrance, int directionId)
    {
        var type = Save(db, new AcsReadersType { Name = "rt", PortsCount = 2 });
        var r = Save(db, new AcsReader { Name = reader, ReaderTypeId = type.Id });
        var e = Save(db, new AcsEntrance { Name = entrance, LibraryId = libraryId });
        var z = Save(db, new AcsZone { Name = "zone", EntranceId = e.Id, DirectionTypeId = directionId });
        return (r, e, Save(db, new AcsReaderAntenna { Name = "ant", ReaderId = r.Id, ZoneId = z.Id, ReaderPortNumber = 1 }));
    }

    async Task<List<T>> Get<T>(TestUser user, string url)
    {
        var response = await user.Client.GetAsync(url);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await response.Content.ReadFromJsonAsync<List<T>>();
    }

    [Fact]
    public async Task DashboardCountsOwnEquipmentByLibrary()
    {
        var a = await service.NewUser();
        var b = await service.NewUser();
        foreach (var u in new[] { a, b })
        {
            using var db = service.Db();
            // A second library of the same owner holds one more gate, so owner-wide and
            // single-library counts differ by that gate.
            var other = Save(db, new LibLibrary { Id = Guid.NewGuid(), Name = "Second", OwnerId = u.OwnerId, DateCreated = Now });
            Gate(db, u.LibraryId, "Gate");
            Gate(db, other.Id, "Gate 2");
            var type = StationType(db);
            Station(db, u.LibraryId, "Station", type);
            Station(db, u.LibraryId, "Shelf", 2);
            var keeper = Station(db, u.LibraryId, "Keeper", type);
            // A safe keeper is a station row plus an SkSafekeeper row with the same id.
            Save(db, new SkSafekeeper { Id = keeper.Id, DateCreated = Now, SafeKeeperTypeId = Save(db, new SkSafekeeperType { Name = "k" }).Id });
            Save(db, new MonDevice { Id = Guid.NewGuid(), Name = "Desk", TypeId = Save(db, new MonDeviceType { Name = "d" }).Id, LibraryId = u.LibraryId, DateCreated = Now });
            Acs(db, u.LibraryId, "Reader", "Main", Save(db, new AcsDirectionType { Name = "in" }).Id);
        }

        var all = Assert.Single(await Get<WebReportDashboardGet_Result>(a, "api/Reports/Dashboard"));
        // Across the owner's libraries there are two gates and one of each other kind, 7 in all;
        // the keeper station counts as a safe keeper rather than a station, and the type 2 station
        // as a smart shelf.
        Assert.Equal((2, 1, 1, 1, 1, 1, 7), (all.EASCount, all.StationsCount, all.DesktopDevicesCount, all.SafeKeepersCount, all.SmartShelvesCount, all.ACSCount, all.OverallCount));
        var one = Assert.Single(await Get<WebReportDashboardGet_Result>(a, $"api/Reports/Dashboard?libraryID={a.LibraryId}"));
        // Limited to the main library, the second gate drops out: one gate and 6 in all.
        Assert.Equal((1, 6), (one.EASCount, one.OverallCount));
        var foreign = Assert.Single(await Get<WebReportDashboardGet_Result>(a, $"api/Reports/Dashboard?libraryID={b.LibraryId}"));
        // Another owner's library id gives a zero row rather than an error.
        Assert.Equal(0, foreign.OverallCount);

        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().GetAsync("api/Reports/Dashboard")).StatusCode);
    }

    [Fact]
    public async Task GatesReportCountsAlarms()
    {
        var a = await service.NewUser();
        var b = await service.NewUser();
        MonGate gateA = null;
        foreach (var u in new[] { a, b })
        {
            using var db = service.Db();
            // Only Gate A is alive, and Book One is registered under code U1 so the report can
            // name the last book.
            var ga = Gate(db, u.LibraryId, "Gate A", alive: true);
            var gb = Gate(db, u.LibraryId, "Gate B");
            Save(db, new LibBook { BookCode = "U1", BookName = "Book One", LibraryId = u.LibraryId, DateCreated = Now });
            // Five alarms: Gate A on 2 March for U1 and U2 and on 4 March for U1, Gate B on 2
            // March for U3, and Gate A now for U1, which lies outside Period.
            foreach (var (g, d, uid) in new[] { (ga, PeriodDay(2), "U1"), (ga, PeriodDay(2), "U2"), (ga, PeriodDay(4), "U1"), (gb, PeriodDay(2), "U3"), (ga, Now, "U1") })
                await Device("gate/GateEASAdd", new { GateID = g.Id, Date = d, BookCode = uid });
            // Keeps owner a's Gate A, set on the first pass of the loop.
            gateA ??= ga;
        }

        var r = Assert.Single(await Get<WebReportGatesGet_Result>(a, $"api/Reports/Gates?{Period}"));
        // Four alarms over three days gives 1 a day; 2 March had 3 and 3 March none; U1, U2 and U3
        // make 3 books.
        Assert.Equal((4L, 1, 3, 0, 3L), (r.AlarmsByPeriod, r.AlarmsPerDay, r.MaxAVGAlarmsPerDay, r.MinAVGAlarmsPerDay, r.BooksByPeriod));
        // Gate A has 3 alarms in the period against Gate B's 1, and the latest in the period is
        // Gate A's on 4 March.
        Assert.Equal(("Gate A", "Gate B", "Gate A"), (r.MostActiveSystem, r.LeastActiveSystem, r.LastSystem));
        Assert.Equal((gateA.Id, a.LibraryId, PeriodDay(4)), (r.LastSystemID, r.LastSystemLibraryID, r.LastAlarmDate));
        Assert.Equal(0, Assert.Single(await Get<WebReportGatesGet_Result>(a, $"api/Reports/Gates?{Period}&libraryID={b.LibraryId}")).AlarmsByPeriod);

        var adv = await Get<WebReportGatesAdvancedGet_Result>(a, "api/Reports/Gates/Advanced");
        // Advanced ignores Period: Gate A's alarm now is its only one today and in the current
        // year, out of 4 overall, and its code U1 resolves to Book One.
        Assert.Equal(["Gate A", "Gate B"], adv.Select(x => x.Name));
        Assert.Equal((1L, 1L, 4L, "Book One", true), (adv[0].AlarmsToday, adv[0].AlarmsByCurrentYear, adv[0].AlarmsOverall, adv[0].LastBook, adv[0].IsAlive));
        Assert.Equal((0L, 1L, false), (adv[1].AlarmsToday, adv[1].AlarmsOverall, adv[1].IsAlive));
    }

    [Fact]
    public async Task StationsReportCountsCheckoutsAndCheckins()
    {
        var a = await service.NewUser();
        var b = await service.NewUser();
        MonStation stationA = null;
        foreach (var u in new[] { a, b })
        {
            using var db = service.Db();
            var type = StationType(db);
            var sa = Station(db, u.LibraryId, "Station A", type, alive: true);
            var sb = Station(db, u.LibraryId, "Station B", type);
            var shelf = Station(db, u.LibraryId, "Shelf", 2); // умная полка — не в этом отчёте
            // Station A gets a return of 2 and a checkout with no count on 2 March, an
            // authorization by R8, and a return on 4 March; Station B gets a checkout on 3 March.
            StationEvent(db, sa, PeriodDay(2), Return, 2, "R1");
            StationEvent(db, sa, PeriodDay(2), Checkout, null, "R2");
            StationEvent(db, sa, PeriodDay(2), 1, null, "R8"); // авторизация — не выдача и не возврат
            StationEvent(db, sa, PeriodDay(4), Return, 1, "R1");
            StationEvent(db, sb, PeriodDay(3), Checkout, 1, "R3");
            StationEvent(db, shelf, PeriodDay(2), Return, 5, "R9");
            // The device adds a return today with Message B-X, which the Advanced report shows as
            // the last book.
            await Device("it/StationEventAdd", new { SN = sa.Sn, EventID = Return, UserCode = "R1", Message = "B-X", Count = 1, IsHourType = false });
            stationA ??= sa;
        }

        var r = Assert.Single(await Get<WebReportStationsGet_Result>(a, $"api/Reports/Stations?{Period}"));
        // Checkins sum Count, 2 + 1 = 3; checkouts are 2, the null-count row adding one; 3 over
        // three days is 1 a day, with 2 on 2 March and none on 3 March; R1, R2 and R3 make 3
        // readers, without R8 or the shelf's R9.
        Assert.Equal((3L, 2L, 1, 2, 0, 3L), (r.CheckinsByPeriod, r.CheckoutsByPeriod, r.CheckinsPerDay, r.MaxAVGCheckinsPerDay, r.MinAVGCheckinsPerDay, r.ReadersByPeriod));
        Assert.Equal(("Station A", "Station B", "Station A", stationA.Id, PeriodDay(4)), (r.MostActiveStation, r.LeastActiveStation, r.LastStation, r.LastStationID, r.LastCheckinDate));

        var adv = await Get<WebReportStationsAdvancedGet_Result>(a, "api/Reports/Stations/Advanced");
        Assert.Equal(["Station A", "Station B"], adv.Select(x => x.Name));
        // Station A has today's device return as 1, returns overall 2 + 1 + 1 = 4, and its
        // checkout with no count as 1.
        Assert.Equal((1L, 4L, 1L, Return, "B-X", true), (adv[0].CheckinsToday, adv[0].CheckinsOverall, adv[0].CheckoutsOverall, adv[0].LastOperationEventID, adv[0].LastBook, adv[0].IsAlive));
        // Station B has only its checkout and is not alive; the shelf is not listed at all.
        Assert.Equal((0L, 1L, false), (adv[1].CheckinsOverall, adv[1].CheckoutsOverall, adv[1].IsAlive));
    }

    [Fact]
    public async Task SmartShelvesReportCountsTakesAndReturns()
    {
        var a = await service.NewUser();
        var b = await service.NewUser();
        MonStation shelfB = null;
        foreach (var u in new[] { a, b })
        {
            using var db = service.Db();
            var sa = Station(db, u.LibraryId, "Shelf A", 2, alive: true);
            var sb = Station(db, u.LibraryId, "Shelf B", 2);
            // Shelf A gets a return of 2 and a take by R2 on 2 March, and Shelf B a return on 3
            // March.
            StationEvent(db, sa, PeriodDay(2), Return, 2, "R1");
            StationEvent(db, sa, PeriodDay(2), Taken, 1, "R2");
            StationEvent(db, sa, PeriodDay(2), Put, 3, "R7"); // книги поставили на полку — не возврат
            StationEvent(db, sb, PeriodDay(3), Return, 1, "R3");
            Save(db, new LibBook { BookCode = "BY", BookName = "Book Y", LibraryId = u.LibraryId, DateCreated = Now });
            // Today's take through the device carries code BY, which resolves to Book Y through
            // the book row above.
            await Device("it/StationEventAdd", new { SN = sa.Sn, EventID = Taken, UserCode = "R1", Message = "BY", Count = 1, IsHourType = false });
            shelfB ??= sb;
        }

        var r = Assert.Single(await Get<WebReportSmartShelvesGet_Result>(a, $"api/Reports/SmartShelves?{Period}"));
        // Returns are 2 + 1 = 3, which is 1 a day; days hold 2, 1 and 0; R1, R2 and R3 make 3
        // readers, so a take counts its reader but R7's put does not.
        Assert.Equal((3L, 1, 2, 0, 3L), (r.ReturnsByPeriod, r.ReturnsPerDay, r.MaxAVGReturnsPerDay, r.MinAVGReturnsPerDay, r.ReadersByPeriod));
        // Shelf B is the last station because its 3 March return is the latest return in the
        // period; Shelf A's take is not a return.
        Assert.Equal(("Shelf A", "Shelf B", "Shelf B", shelfB.Id, PeriodDay(3)), (r.MostActiveStation, r.LeastActiveStation, r.LastStation, r.LastStationID, r.LastReturnDate));

        var adv = await Get<WebReportSmartShelvesAdvancedGet_Result>(a, "api/Reports/SmartShelves/Advanced");
        Assert.Equal(["Shelf A", "Shelf B"], adv.Select(x => x.Name));
        // Shelf A's takes are today's plus the one on 2 March, 2 in all; its overall checkins are
        // 2, from the single row with count 2; its last operation is the take.
        Assert.Equal((1L, 2L, 2L, Taken, "Book Y", true), (adv[0].BooktakesToday, adv[0].BooktakesOverall, adv[0].CheckinsOverall, adv[0].LastOperationEventID, adv[0].LastBook, adv[0].IsAlive));
        Assert.Equal((0L, 1L), (adv[1].BooktakesOverall, adv[1].CheckinsOverall));
    }

    [Fact]
    public async Task SafeKeepersReportCountsKeepingsOrdersVendings()
    {
        var a = await service.NewUser();
        var b = await service.NewUser();
        foreach (var u in new[] { a, b })
        {
            using var db = service.Db();
            var type = StationType(db);
            var kType = Save(db, new SkSafekeeperType { Name = "k" }).Id;
            var state = Save(db, new SkOrderState { Name = "new" }).Id;
            // The vending rows below refer to this master RFID row of the owner.
            var master = Save(db, new SkMastersRfid { Rfid = "M", OwnerId = u.OwnerId, DateCreated = Now }).Id;
            var (ka, kb) = (Station(db, u.LibraryId, "Keeper A", type, alive: true), Station(db, u.LibraryId, "Keeper B", type));
            foreach (var k in new[] { ka, kb }) Save(db, new SkSafekeeper { Id = k.Id, DateCreated = Now, SafeKeeperTypeId = kType });
            // cell counts up, so each put uses its own cell number and reader RFID, R1 to R5.
            var cell = 0;
            // Puts: Keeper A twice on 2 March and once on 4 March, Keeper B on 2 March, and Keeper
            // A now.
            foreach (var (k, d) in new[] { (ka, PeriodDay(2)), (ka, PeriodDay(2)), (ka, PeriodDay(4)), (kb, PeriodDay(2)), (ka, Now) })
                await Device("it/StoragePutThings", new { SN = k.Sn, CellNo = ++cell, ReaderRFID = "R" + cell, ReaderFIO = "Reader", DateOpen = d });
            // The orders and the vending's DateOut lie just before Now, so the put stamped Now
            // stays Keeper A's last operation while they still count as today.
            foreach (var d in new[] { Now.AddSeconds(-2), PeriodDay(2) }) Save(db, new SkOrder { SafeKeeperId = ka.Id, DateCreated = d, Number = "1", StateId = state });
            Save(db, new SkVendingBook { VendingStationId = ka.Id, BookCode = "B1", MasterId = master, DateIn = PeriodDay(2), DateOut = Now.AddSeconds(-1) });
            // Keeper B's vending has no DateOut, and below it does not count as a vending.
            Save(db, new SkVendingBook { VendingStationId = kb.Id, BookCode = "B2", MasterId = master, DateIn = PeriodDay(2) });
        }

        var r = Assert.Single(await Get<WebReportSafeKeepersGet_Result>(a, $"api/Reports/SafeKeepers?{Period}"));
        // Four puts over three days is 1 a day; 2 March had 3 and 3 March none.
        Assert.Equal((4L, 1, 3, 0), (r.PutThingsByPeriod, r.PutThingsPerDay, r.MaxAVGPutThingsPerDay, r.MinAVGPutThingsPerDay));
        Assert.Equal(("Keeper A", "Keeper B", "Keeper A", a.LibraryId, PeriodDay(4)), (r.MostActiveStation, r.LeastActiveStation, r.LastStation, r.LastStationLibraryID, r.LastPutThingsDate));

        var adv = await Get<WebReportSafeKeepersAdvancedGet_Result>(a, "api/Reports/SafeKeepers/Advanced");
        Assert.Equal(["Keeper A", "Keeper B"], adv.Select(x => x.Name));
        var k0 = adv[0];
        // Keeper A has 1 of 4 keepings today, 1 of 2 orders today, and its one vending, with
        // DateOut today.
        Assert.Equal((1L, 4L, 1L, 2L, 1L, 1L), (k0.KeepingsToday, k0.KeepingsOverall, k0.OrdersToday, k0.OrdersOverall, k0.VendingsToday, k0.VendingsOverall));
        Assert.Equal((1, true), (k0.LastOperationEventID, k0.IsAlive)); // последняя операция — сегодняшнее складирование
        Assert.Equal((1L, 0L, 0L), (adv[1].KeepingsOverall, adv[1].OrdersOverall, adv[1].VendingsOverall));
    }

    [Fact]
    public async Task DesktopReadersReportSumsOperations()
    {
        var a = await service.NewUser();
        var b = await service.NewUser();
        foreach (var u in new[] { a, b })
        {
            using var db = service.Db();
            var type = Save(db, new MonDeviceType { Name = "d" }).Id;
            var deskA = Save(db, new MonDevice { Id = Guid.NewGuid(), Name = "Desk A", TypeId = type, LibraryId = u.LibraryId, DateCreated = Now });
            var deskB = Save(db, new MonDevice { Id = Guid.NewGuid(), Name = "Desk B", TypeId = type, LibraryId = u.LibraryId, DateCreated = Now });
            // Each row holds an hour's ok and error counts: Desk A 5 on 2 March, 1 on 4 March and
            // 4 now; Desk B 3 errors on 2 March and 2 ok on 3 March.
            foreach (var (d, date, ok, err) in new[] { (deskA, PeriodDay(2), 5, 0), (deskA, PeriodDay(4), 1, 0), (deskB, PeriodDay(2), 0, 3), (deskB, PeriodDay(3), 2, 0), (deskA, Now, 4, 0) })
                Save(db, new MonDeviceDatum { DeviceId = d.Id, DateValue = date, HourValue = 10, DeviceOkCount = ok, DeviceErrorCount = err });
        }

        var r = Assert.Single(await Get<WebReportDesktopReadersGet_Result>(a, $"api/Reports/DesktopReaders?{Period}"));
        // Only ok counts are summed, 5 + 1 + 2 = 8; 8 over three days is asserted as 3, so the
        // average is rounded rather than cut; the days hold 5, 2 and 1.
        Assert.Equal((8L, 3, 5, 1), (r.OperationsByPeriod, r.OperationsPerDay, r.MaxAVGOperationsPerDay, r.MinAVGOperationsPerDay));
        // Desk A has 6 in the period against Desk B's 2, and its 4 March row is the latest.
        Assert.Equal(("Desk A", "Desk B", "Desk A", PeriodDay(4)), (r.MostActiveDevice, r.LeastActiveDevice, r.LastDevice, r.LastOperationDate));

        var adv = await Get<WebReportDesktopReadersAdvancedGet_Result>(a, "api/Reports/DesktopReaders/Advanced");
        Assert.Equal(["Desk A", "Desk B"], adv.Select(x => x.Name));
        // Overall Desk A is 5 + 1 + 4 = 10 and Desk B is 2, with its errors left out.
        Assert.Equal((4L, 10L, 0L, 2L), (adv[0].OperationsToday, adv[0].OperationsOverall, adv[1].OperationsToday, adv[1].OperationsOverall));
    }

    [Fact]
    public async Task SkudReportCountsPasses()
    {
        var a = await service.NewUser();
        var b = await service.NewUser();
        int entranceA = 0, direction = 0;
        foreach (var u in new[] { a, b })
        {
            using var db = service.Db();
            // Both readers of an owner share one direction type, whose id later shows as the last
            // operation's event id.
            var dir = Save(db, new AcsDirectionType { Name = "in" }).Id;
            var (_, ea, aa) = Acs(db, u.LibraryId, "Reader A", "Main", dir);
            var (_, _, ab) = Acs(db, u.LibraryId, "Reader B", "Side", dir);
            // Passes: cards C1 and C2 at Main's antenna on 2 March, C1 there on 4 March, and C3 at
            // Side on 3 March.
            foreach (var (ant, d, card) in new[] { (aa, PeriodDay(2), "C1"), (aa, PeriodDay(2), "C2"), (aa, PeriodDay(4), "C1"), (ab, PeriodDay(3), "C3") })
                Save(db, new AcsEventsHistory { AntennaId = ant.Id, EventDate = d, RfidCode = card });
            // The device names the antenna by reader id, sent as a string, and port number, here
            // port 1 of Reader A, and adds a pass by C1 now.
            await Device("core/ACSEventAdd", new { ReaderID = aa.ReaderId.ToString(), ReaderPort = aa.ReaderPortNumber, RfidCode = "C1", ClientName = "c" });
            // Keeps owner a's entrance and direction from the first pass of the loop.
            if (entranceA == 0) (entranceA, direction) = (ea.Id, dir);
        }

        var r = Assert.Single(await Get<WebReportSkudGet_Result>(a, $"api/Reports/SKUD?{Period}"));
        // Four passes over three days is 1 a day; the days hold 2, 1 and 1; cards C1, C2 and C3
        // make 3 readers.
        Assert.Equal((4L, 1, 2, 1, 3L), (r.PassesByPeriod, r.PassesPerDay, r.MaxAVGPassesPerDay, r.MinAVGPassesPerDay, r.ReadersByPeriod));
        Assert.Equal(("Main", "Side", "Main", entranceA, PeriodDay(4)), (r.MostActiveEntrance, r.LeastActiveEntrance, r.LastEntrance, r.LastEntranceID, r.LastPassDate));

        var adv = await Get<WebReportSkudAdvancedGet_Result>(a, "api/Reports/SKUD/Advanced");
        Assert.Equal(["Reader A", "Reader B"], adv.Select(x => x.Name));
        // Reader A has today's C1 pass as 1 pass and 1 unique; overall it has 4 passes by 2
        // distinct cards, C1 and C2.
        Assert.Equal((1L, 1L, 4L, 2L, direction), (adv[0].PassesToday, adv[0].UniquePassesToday, adv[0].PassesOverall, adv[0].UniquePassesOverall, adv[0].LastOperationEventID));
        Assert.Equal(1L, adv[1].PassesOverall);
    }
}
