/*
 * Integration tests for the station safekeeper endpoints, run over HTTP through the
 * StationApiTests helpers. Each test seeds lookup rows straight into the database with Save, then
 * calls the API and checks both the JSON it returns and the rows it stores. Each test makes its
 * own user, plus keepers with random serial numbers, so tests in the shared "Service" collection
 * don't read each other's data. The tests cover keeper registration and lookups, cell history and
 * the return lifecycle, and orders whose books and states a keeper marks.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Service.Models.AppDbContext;
using Xunit;
using static Service.Tests.TestRows;

namespace Service.Tests;

/// <summary>
/// Station API: safekeeper, returns and order jobs.
/// </summary>
[Collection("Service")]
public class InteractiveTerminalSafeKeepersTests(ServiceFixture fixture) : StationApiTests(fixture)
{
    /// <summary>
    /// Registers a master keeper and a child keeper, then reads both back along with the master
    /// RFIDs, the camera and the library.
    /// </summary>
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
            // This type id is the default in Keeper and is checked again against safeKeeperTypeID
            // from SafeKeeperGet.
            keeperType = Save(db, new SkSafekeeperType { Name = "Камера бронирования" }).Id;
            Save(db, library2);
        }
        // Twelve hex characters from a fresh Guid give each call a serial that no other test or
        // earlier run has used.
        string Sn() => "SK-" + Guid.NewGuid().ToString("N")[..12];
        // Builds the SafeKeeperAdd body. shift becomes CellsShift, parent links a child to its
        // master, and type defaults to keeperType but can be given an id that doesn't exist.
        object Keeper(string sn, string name, int cells, int shift = 0, Guid? parent = null, int? type = null) => new
        {
            SN = sn, LibraryID = user.LibraryId, StationTypeID = stationType, SafeKeeperTypeID = type ?? keeperType, Name = name,
            ParentID = parent, CellsCount = cells, CellsShift = shift, IpAddress = "keeper-host", ControllerIP = "controller-" + name
        };
        var (masterSn, childSn) = (Sn(), Sn());
        var master = (await Post("SafeKeeperAdd", Keeper(masterSn, "Мастер", 12))).GetGuid();
        var child = (await Post("SafeKeeperAdd", Keeper(childSn, "Ведомая", 8, 12, master))).GetGuid();
        // Adding an SN that already exists returns the existing keeper's id. The later read shows
        // "Мастер 2" rather than "Снова", so this call didn't rename the keeper.
        Assert.Equal(master, (await Post("SafeKeeperAdd", Keeper(masterSn, "Снова", 1))).GetGuid());
        // Type id -5 matches no safekeeper type, so the endpoint answers with Guid.Empty instead
        // of an error status.
        Assert.Equal(Guid.Empty, (await Post("SafeKeeperAdd", Keeper(Sn(), "Без типа", 1, type: -5))).GetGuid());
        Assert.NotEqual(Guid.Empty, (await Post("SafeKeeperModify", new { OpID = 1, SN = Sn(), Name = "Третья", CellsCount = 4, LibraryID = user.LibraryId, StationTypeID = stationType, SafeKeeperTypeID = keeperType })).GetGuid());
        Assert.Equal(master, (await Post("SafeKeeperModify", new { OpID = 2, SN = masterSn, Name = "Мастер 2", CellsCount = 16 })).GetGuid());

        var got = await One("SafeKeeperGet", masterSn);
        // cellShift is 0 because the master was added without a shift.
        Assert.Equal((master, "Мастер 2", 16, keeperType, 0), (GuidOf(got, "id"), StringOf(got, "name"), IntOf(got, "cellsCount"), IntOf(got, "safeKeeperTypeID"), IntOf(got, "cellShift")));
        var childs = await One("SafeKeeperChildsGet", masterSn);
        // isOnline is 0 because the child never reported a state. "Library" is the user's own
        // library name, as the test expects.
        Assert.Equal((child, childSn, "controller-Ведомая", 12, 8, 0, "Library"), (GuidOf(childs, "id"), StringOf(childs, "serialNumber"), StringOf(childs, "controllerIP"), IntOf(childs, "cellShift"), IntOf(childs, "cellsCount"), IntOf(childs, "isOnline"), StringOf(childs, "libraryName")));
        await Post("SafeKeeperAdd", Keeper(Sn(), "Мини-библиотека", 4, type: SkRows.VendingType)); // a vending is not counted as a safekeeper
        // Asking with the child's SN still gives 3: master, child and the OpID 1 keeper. The count
        // isn't limited to the asking keeper.
        Assert.Equal(3, (await Get("SafeKeepersCountGet", childSn)).GetInt32());

        using (var db = service.Db())
        {
            // Creates a master RFID under the user's owner and, when link is given, ties it to
            // that keeper.
            SkMastersRfid Master(string rfid, string last, bool deleted, Guid? link) {
                var m = Save(db, new SkMastersRfid { Rfid = rfid, LastName = last, FirstName = "Иван", IsDeleted = deleted, OwnerId = user.OwnerId });
                if (link != null) Save(db, new SkSafekeepersMastersRfid { MasterRfidId = m.Id, SafeKeeperId = link.Value });
                return m;
            }
            // M1 and M2 go to the master, M2 marked deleted. M3 goes to the child, so it must not
            // appear in the master's list.
            Master("M1", "Антонов", false, master); Master("M2", "Борисов", true, master); Master("M3", "Чужой", false, child);
            var device = Save(db, new FdDevice { HardwareId = "HW-1", Ip = "registrar-host", Port = 8000, Login = "admin", Password = "pw", LibraryId = user.LibraryId });
            var camera = Save(db, new FdDeviceCamera { Name = "Камера", DeviceId = device.Id, ChannelNo = 2, Ip = "camera-host", Brightness = 50, Contrast = 40, Sharpness = 30 });
            db.Set<MonStation>().Single(x => x.Id == master).DeviceCameraId = camera.Id;
            db.SaveChanges();
        }
        var masters = await Get("SafeKeeperMastersGet", masterSn);
        // Deleted masters are still returned, with isDeleted set.
        Assert.Equal(new[] { ("M1", "Антонов", false), ("M2", "Борисов", true) }, Map(masters, m => (StringOf(m, "rfid"), StringOf(m, "lastName"), BoolOf(m, "isDeleted"))));
        var cam = await One("SafeKeeperCameraGet", masterSn);
        Assert.Equal(("HW-1", "registrar-host", 8000, "admin", 2, "camera-host", 50), (StringOf(cam, "hardwareID"), StringOf(cam, "ip"), IntOf(cam, "port"), StringOf(cam, "login"), IntOf(cam, "channelNo"), StringOf(cam, "cameraIP"), IntOf(cam, "brightness")));
        Assert.Equal(0, (await Get("SafeKeeperCameraGet", childSn)).GetArrayLength());

        await Post("SafeKeeperLibraryModify", new { SN = childSn, LibraryID = library2.Id });
        await Post("SafeKeeperLibraryModify", new { SN = childSn, LibraryID = stranger.LibraryId });
        Assert.Equal("Филиал", StringOf(await One("SafeKeeperChildsGet", masterSn), "libraryName"));
    }

    /// <summary>
    /// Records cell history, then creates, fills and closes book returns.
    /// </summary>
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
        // A fixed timestamp lets the test compare exact DateTimes coming back from the service.
        var t = new DateTime(2025, 5, 1, 12, 0, 0);
        await Post("SafeKeeperHistoryAdd", new { SN = sn, CellNumber = 1, EventTypeId = put, ReaderRFID = "CARD1", ReaderFIO = "Петров", EventDate = t });
        await Post("SafeKeeperHistoryAdd", new { SN = sn, CellNumber = 1, EventTypeId = take, ReaderRFID = "CARD1", ReaderFIO = "Петров", EventDate = t.AddHours(1) });
        await Post("SafeKeeperHistoryAdd", new { SN = sn, CellNumber = 2, EventTypeId = put, ReaderRFID = "CARD2", EventDate = t });
        await Post("SafeKeeperHistoryMasterAdd", new { SN = sn, CellNumber = 1, EventTypeId = put, MasterRfidId = master, EventDate = t });
        var history = await Post("SafeKeeperHistoryByCellNumberGet", new { SN = sn, Cell = 1 });
        // Only cell 1 rows come back, newest first: the take at t+1h comes before the put at t.
        Assert.Equal(new[] { (take, t.AddHours(1)), (put, t) }, Map(history, h => (IntOf(h, "eventTypeId"), h.GetProperty("dateCreated").GetDateTime())));
        Assert.Equal((id, "CARD1", "Петров"), (GuidOf(history[0], "safeKeeperId"), StringOf(history[0], "readerRFID"), StringOf(history[0], "readerFIO")));
        // The master's name is stored as "LastName FirstName", looked up from MasterRfidId.
        using (var db = service.Db())
            Assert.Equal(("Мастеров Иван", 1, t), db.Set<SkHistoryMaster>().Where(h => h.SafeKeeperId == id).AsEnumerable().Select(h => (h.MasterRfidFio, h.CellNumber.Value, h.DateCreated)).Single());

        // Without a ReturnID, ReturnModify creates a return and returns its id. Ids grow, so r2 >
        // r1.
        var r1 = await Int("SafeKeeperReturnModify", new { SN = sn, CellNumber = 3, PatronCode = "CARD1", PatronName = "Петров", MasterCode = "M1" });
        var r2 = await Int("SafeKeeperReturnModify", new { SN = sn, CellNumber = 4, PatronCode = "CARD2", PatronName = "Сидоров" });
        Assert.True(r1 > 0 && r2 > r1);
        Assert.Equal(-1, await Int("SafeKeeperReturnModify", new { SN = sn, CellNumber = 5 }));
        // Books B1 and B2 go into r1 and B3 into r2, so the bodies list can be split by ReturnID.
        foreach (var (code, name, ret) in new[] { ("B1", "Книга 1", r1), ("B2", "Книга 2", r1), ("B3", "Книга 3", r2) })
            await Post("SafeKeeperReturnBodyAdd", new { SN = sn, BookCode = code, BookName = name, ReturnID = ret });

        var returns = await Get("SafeKeeperReturnsGet", sn);
        Assert.Equal(new[] { (r1, 3, "Петров", "CARD1"), (r2, 4, "Сидоров", "CARD2") }, Map(returns, r => (IntOf(r, "returnID"), IntOf(r, "cellNumber"), StringOf(r, "patronName"), StringOf(r, "patronCode"))));
        (int, string, string)[] Bodies(JsonElement list) => Map(list, b => (IntOf(b, "returnID"), StringOf(b, "bookCode"), StringOf(b, "bookName"))).ToArray();
        Assert.Equal(new[] { (r1, "B1", "Книга 1"), (r1, "B2", "Книга 2"), (r2, "B3", "Книга 3") }, Bodies(await Get("SafeKeeperReturnBodiesGet", sn)));

        // With a ReturnID and a MasterCode, the call closes r1 and returns its id. The same call
        // without a MasterCode gives -1.
        Assert.Equal(r1, await Int("SafeKeeperReturnModify", new { SN = sn, ReturnID = r1, MasterCode = "M1" }));
        Assert.Equal(-1, await Int("SafeKeeperReturnModify", new { SN = sn, ReturnID = r1 }));
        // A closed return drops out of the open returns and its bodies drop out too, leaving only
        // r2.
        Assert.Equal(new[] { r2 }, Map(await Get("SafeKeeperReturnsGet", sn), r => IntOf(r, "returnID")));
        Assert.Equal(new[] { (r2, "B3", "Книга 3") }, Bodies(await Get("SafeKeeperReturnBodiesGet", sn)));
        using (var db = service.Db())
            Assert.Equal(master, db.Set<SkReturn>().Single(r => r.Id == r1).MasterId);
    }

    /// <summary>
    /// Seeds orders for two keepers, then reads, marks and restates them through one keeper.
    /// </summary>
    [Fact]
    public async Task OrdersAtSafeKeeperAreReadAndMarked()
    {
        var user = await service.NewUser();
        var (sn, id) = await NewKeeper(user);
        // The second keeper checks that orders and state changes stay with their own keeper.
        var (otherSn, other) = await NewKeeper(user, "Другая");
        int state1, state2, o1, o2;
        using (var db = service.Db())
        {
            // The login's names are set so modifierFIO reads "Иванова Анна", last name first.
            var login = db.Set<AuthLogin>().Single(l => l.Id == user.LoginId);
            (login.LastName, login.FirstName) = ("Иванова", "Анна");
            (state1, state2) = (Save(db, new SkOrderState { Name = "Новый" }).Id, Save(db, new SkOrderState { Name = "Готов" }).Id);
            // Creates an order in cell 5 with state1, plus one body per book RFID.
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
        Assert.Equal(new[] { (o1, "N1", "CARD1", "Читатель CARD1"), (o2, "N2", "CARD2", "Читатель CARD2") }, Map(orders, o => (IntOf(o, "id"), StringOf(o, "number"), StringOf(o, "readerRFID"), StringOf(o, "readerFIO"))));
        Assert.Equal((5, state1, "Иванова Анна"), (IntOf(orders[0], "cellNumber"), IntOf(orders[0], "stateId"), StringOf(orders[0], "modifierFIO")));
        Assert.Equal(new[] { o1 }, Map(await Post("OrdersByRfidCodeGet", new { SN = sn, RfidCode = "CARD1" }), o => IntOf(o, "id")));

        await Post("OrderBookProcessedSet", new { BookRFID = "BK1", OrderID = o1 });
        await Post("OrderBookProcessedSet", new { BookRFID = "BK2", OrderID = o1 });
        // Only BK1 is verified. BK2 is processed but not verified.
        await Post("OrderBookVerifiedSet", new { BookRFID = "BK1", OrderID = o1 });
        var bodies = await Get("OrdersBodiesBySafeKeeperGet", sn);
        // Bodies come back with their order number and card. isVerified is true only for BK1.
        Assert.Equal(new[] { ("BK1", o1, "N1", true), ("BK2", o1, "N1", false), ("BK3", o2, "N2", false) }, Map(bodies, b => (StringOf(b, "bookRFID"), IntOf(b, "orderId"), StringOf(b, "orderNumber"), BoolOf(b, "isVerified"))));
        Assert.Equal(("Книга BK1", "CARD1"), (StringOf(bodies[0], "bookInfo"), StringOf(bodies[0], "readerRFID")));
        // Verifying BK1 also filled dateVerified.
        Assert.NotEqual(JsonValueKind.Null, bodies[0].GetProperty("dateVerified").ValueKind);
        using (var db = service.Db())
            Assert.Equal(new[] { true, true, false }, db.Set<SkOrderBody>().Where(b => b.OrderId == o1 || b.OrderId == o2).OrderBy(b => b.Id).Select(b => b.IsProcessed));

        await Post("OrderStateModify", new { SN = sn, OrderID = o1, StateID = state2 });
        await Post("OrderStateModify", new { SN = otherSn, OrderID = o2, StateID = state2 });
        Assert.Equal(new[] { state2, state1 }, Map(await Get("OrdersBySafeKeeperGet", sn), o => IntOf(o, "stateId")));
    }
}
