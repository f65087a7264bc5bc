/*
 * Writes safekeeper and vending stations straight into the database and drives the api/SafeKeepers
 * and api/Vendings endpoints against them. SkRows stores each station as a mon_stations row and an
 * sk_safekeepers row under the same Guid. The safekeeper type sets the station's kind: a
 * VendingType station shows under api/Vendings and not under api/SafeKeepers, and a station of
 * another type the other way round. The tests seed cells, orders, history, administrators, vending
 * books and events, then check lists, cards, paging, search and sort results. A second owner shows
 * that each list and edit is limited to the owner's library. Orders and order books are added
 * through the API, and the vending tests read their books back through the shared SafeKeepers body
 * list.
 */
using System.Net;
using System.Net.Http.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

/// <summary>
/// Rows the station API would write (it is not in the build yet): safekeeper / vending stations, events, reference rows.
/// </summary>
static class SkRows
{
    public const int VendingType = 3; // sk_safekeeper_types row of mini-libraries (Sql/SafeKeepers.sql)
    const int StationType = 1; // mon_station_types row of stations (Sql/Stations.sql)

    /// <summary>
    /// Adds a new safekeeper type row and returns its generated Id, so each test works with its own
    /// type.
    /// </summary>
    public static int SafekeeperType(AppDbContext db, string name)
    {
        var t = new SkSafekeeperType { Name = name };
        db.Add(t); db.SaveChanges();
        return t.Id;
    }

    /// <summary>A station (mon_stations) with its sk_safekeepers row; vending when skType is VendingType.</summary>
    public static Guid Station(AppDbContext db, Guid libraryId, string name, int skType, int cellsCount = 4, DateTime? lastUpdate = null)
    {
        // One Guid keys both rows, which ties the safekeeper row to its station.
        var id = Guid.NewGuid();
        // The serial number is built from the name, so a station named A reports SN-A.
        db.Add(new MonStation { Id = id, DateCreated = DateTime.Now, Name = name, StationTypeId = StationType, LibraryId = libraryId, Sn = "SN-" + name, LastUpdate = lastUpdate });
        // The cell list later reports CellShift 100, and cellsCount sets how many cell rows the
        // info endpoint returns.
        db.Add(new SkSafekeeper { Id = id, DateCreated = DateTime.Now, CellsCount = cellsCount, SafeKeeperTypeId = skType, CellShift = 100, StorageTime = 3 });
        db.SaveChanges();
        return id;
    }

    /// <summary>Monitoring events of a station, one a minute, the last one a minute ago.</summary>
    public static void Events(AppDbContext db, Guid stationId, params string[] messages)
    {
        // Each call adds a fresh event type and event. The event is linked through its navigation
        // property, so one SaveChanges stores both and fills ev.Id.
        var type = new MonEventType { Name = "Type" };
        var ev = new MonEvent { Name = "Event", EventType = type };
        db.AddRange(type, ev); db.SaveChanges();
        // Event i is dated (i minus the message count) minutes from now. With two messages, the
        // first is two minutes ago and the second one minute ago. Each UserCode is R- plus the
        // message, for example R-m2.
        for (var i = 0; i < messages.Length; i++)
            db.Add(new MonStationsEventHistory { StationId = stationId, DateEvent = DateTime.Now.AddMinutes(i - messages.Length), EventId = ev.Id, Message = messages[i], UserCode = "R-" + messages[i] });
        db.SaveChanges();
    }

    /// <summary>
    /// HttpClient has no JSON helper for DELETE, so the body is attached to a hand-built request.
    /// </summary>
    public static HttpRequestMessage Delete(string url, object body) => new(HttpMethod.Delete, url) { Content = JsonContent.Create(body) };
}

[Collection("Service")]
public class SafeKeepersTests(ServiceFixture service)
{
    [Fact]
    public async Task TypesListCardCellsAndMonitoring()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        Guid a, b, vending, foreign;
        int type;
        using (var db = service.Db())
        {
            type = SkRows.SafekeeperType(db, "Бронирование");
            // A has a LastUpdate of now and shows online. B has none, so it shows offline, and it
            // has only 2 cells.
            a = SkRows.Station(db, user.LibraryId, "A", type, lastUpdate: DateTime.Now);
            b = SkRows.Station(db, user.LibraryId, "B", type, cellsCount: 2);
            // A vending station and another owner's station, neither of which may appear in the
            // user's safekeeper list.
            vending = SkRows.Station(db, user.LibraryId, "V", SkRows.VendingType);
            foreign = SkRows.Station(db, other.LibraryId, "F", type);
            // Cell 1 has no DateClose, so it is busy. Cell 2 was closed, so it counts as free.
            db.Add(new SkStorageCell { SafeKeeperId = a, CellNo = 1, ReaderRfid = "R1", ReaderFio = "Reader One", DateOpen = DateTime.Now });
            db.Add(new SkStorageCell { SafeKeeperId = a, CellNo = 2, ReaderRfid = "R0", DateOpen = DateTime.Now, DateClose = DateTime.Now });
            // An order on cell 3 also makes that cell busy, and the cell list shows the order's
            // reader and books.
            var order = new SkOrder { SafeKeeperId = a, Number = "N1", CellNumber = 3, ReaderRfid = "R3", ReaderFio = "Reader Three", StateId = 1, DateCreated = DateTime.Now };
            db.Add(order); db.SaveChanges();
            db.AddRange(new SkOrderBody { OrderId = order.Id, BookRfid = "B1", BookInfo = "Book 1", IsProcessed = true, DateProcessed = DateTime.Now, DateCreated = DateTime.Now },
                new SkOrderBody { OrderId = order.Id, BookRfid = "B2", BookInfo = "Book 2", IsProcessed = true, IsVerified = true, DateCreated = DateTime.Now });
            db.SaveChanges();
            // Two events for A, with m1 older than m2.
            SkRows.Events(db, a, "m1", "m2");
        }

        var types = await user.Client.GetFromJsonAsync<List<WebSafeKeepersTypesGet_Result>>("api/SafeKeepers/Types");
        // The type list holds the new type but not the vending type.
        Assert.Contains(types, t => t.ID == type && t.Name == "Бронирование");
        Assert.DoesNotContain(types, t => t.ID == SkRows.VendingType);
        // Order state 1 must exist, because new orders in the orders test come back with state 1.
        var states = await user.Client.GetFromJsonAsync<List<WebSafeKeepersOrdersStatesGet_Result>>("api/SafeKeepers/Types/Orders");
        Assert.Contains(states, s => s.ID == 1);

        // Only the owner's safekeepers, not its vending; cell 1 holds things, cell 3 a book not yet taken
        var list = await user.Client.GetFromJsonAsync<List<WebSafeKeepersGet_Result>>("api/SafeKeepers");
        // Only A and B, in that order; the vending station and the foreign station are left out.
        Assert.Equal(new[] { a, b }, list.Select(s => s.ID.Value).ToArray());
        var first = list[0];
        // A has 4 cells, 2 of them busy (open cell 1 and the order on cell 3), so 4 - 2 = 2 are
        // vacant.
        Assert.Equal(("A", "SN-A", 4, 2, 2, true, type, user.LibraryId), (first.Name, first.SerialNumber, first.CellsCount, first.BusyCellsCount, first.VacantCellsCount, first.IsOnline, first.TypeID, first.LibraryID));
        // B has no cell in use, so both of its 2 cells are vacant, and it is offline.
        Assert.Equal((0, 2, false), (list[1].BusyCellsCount, list[1].VacantCellsCount, list[1].IsOnline));
        // Filtering by the owner's own library gives the same two stations; filtering by another
        // owner's library gives nothing.
        Assert.Equal(2, (await user.Client.GetFromJsonAsync<List<WebSafeKeepersGet_Result>>($"api/SafeKeepers?libraryID={user.LibraryId}")).Count);
        Assert.Empty(await user.Client.GetFromJsonAsync<List<WebSafeKeepersGet_Result>>($"api/SafeKeepers?libraryID={other.LibraryId}"));

        // Edit the card
        (await user.Client.PutAsJsonAsync("api/SafeKeepers", new { ID = b, Name = "B renamed", LibraryID = user.LibraryId })).EnsureSuccessStatusCode();
        list = await user.Client.GetFromJsonAsync<List<WebSafeKeepersGet_Result>>("api/SafeKeepers");
        Assert.Contains(list, s => s.ID == b && s.Name == "B renamed");
        // The owner's rename of B shows in the list. The other owner's edit returns false, and the
        // name stays as the owner set it.
        Assert.False(await (await other.Client.PutAsJsonAsync("api/SafeKeepers", new { ID = b, Name = "Hijack" })).Content.ReadFromJsonAsync<bool>());
        Assert.Contains(await user.Client.GetFromJsonAsync<List<WebSafeKeepersGet_Result>>("api/SafeKeepers"), s => s.ID == b && s.Name == "B renamed");

        // Cells of one safekeeper
        var cells = await user.Client.GetFromJsonAsync<List<WebSafeKeeperInfoGet_Result>>($"api/SafeKeepers/Info?safekeeperID={a}");
        // One row per cell number from 1 to CellsCount, including cells that have no row of their
        // own.
        Assert.Equal(new[] { 1, 2, 3, 4 }, cells.Select(c => c.CellNo.Value).ToArray());
        // Cells 1 and 3 are busy. Cell 2 is closed and cell 4 is unused.
        Assert.Equal(new[] { true, false, true, false }, cells.Select(c => c.IsBusy.Value).ToArray());
        Assert.Equal(("Reader One", "R1"), (cells[0].UserFIO, cells[0].UserCode));
        // Cell 3 shows the order's reader, the first order book as its content, and CellShift as
        // seeded.
        Assert.Equal(("Reader Three", "R3", "Book 1", 100), (cells[2].UserFIO, cells[2].UserCode, cells[2].CellContent, cells[2].CellShift));
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebSafeKeeperInfoGet_Result>>($"api/SafeKeepers/Info?safekeeperID={a}"));
        // The other owner's list holds only its own station.
        Assert.Equal(new[] { foreign }, (await other.Client.GetFromJsonAsync<List<WebSafeKeepersGet_Result>>("api/SafeKeepers")).Select(s => s.ID.Value));

        // Monitoring of one safekeeper
        var events = await user.Client.GetFromJsonAsync<List<WebStationMonitoringGet_Result>>($"api/SafeKeepers/Monitoring?safekeeperID={a}&sortDirection=1");
        // With sortDirection=1 the newest event comes first. RowsCount on each row is the total,
        // 2.
        Assert.Equal(new[] { "m2", "m1" }, events.Select(e => e.Message).ToArray());
        Assert.Equal(2, events[0].RowsCount);
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebStationMonitoringGet_Result>>($"api/SafeKeepers/Monitoring?safekeeperID={a}"));

        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().GetAsync("api/SafeKeepers")).StatusCode);
    }

    [Fact]
    public async Task OrdersAndTheirBooks()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        Guid a, vending;
        using (var db = service.Db())
        {
            var type = SkRows.SafekeeperType(db, "Бронирование");
            a = SkRows.Station(db, user.LibraryId, "A", type);
            vending = SkRows.Station(db, user.LibraryId, "V", SkRows.VendingType);
        }

        // Add two orders (and one of the vending, which this list leaves out)
        var id1 = await (await user.Client.PostAsJsonAsync("api/SafeKeepers/Orders/Info", new { Number = "N1", CellNumber = 2, ReaderRFID = "R1", ReaderFIO = "Ivanov", SafeKeeperID = a, LoginID = user.LoginId })).Content.ReadFromJsonAsync<int>();
        // Each order POST returns the new order's Id. Only the first order above passed a LoginID.
        var id2 = await (await user.Client.PostAsJsonAsync("api/SafeKeepers/Orders/Info", new { Number = "N2", CellNumber = 3, ReaderRFID = "R2", ReaderFIO = "Petrov", SafeKeeperID = a })).Content.ReadFromJsonAsync<int>();
        // A vending order added through api/Vendings, which must not appear in the safekeeper
        // orders list.
        await user.Client.PostAsJsonAsync("api/Vendings/Orders/Info", new { Number = "V1", SafeKeeperID = vending });
        Assert.True(id1 > 0 && id2 > id1);
        // An unknown safekeeper Id returns -1 instead of an order Id.
        Assert.Equal(-1, await (await user.Client.PostAsJsonAsync("api/SafeKeepers/Orders/Info", new { Number = "N3", SafeKeeperID = Guid.NewGuid() })).Content.ReadFromJsonAsync<int>());

        var orders = await user.Client.GetFromJsonAsync<List<WebSafeKeepersOrdersGet_Result>>("api/SafeKeepers/Orders?sortID=2&sortDirection=1");
        Assert.Equal(new[] { "N2", "N1" }, orders.Select(o => o.Number).ToArray());
        // RowsCount is 2 because the vending order is not counted. A new order has state 1 and
        // carries the safekeeper's name.
        Assert.Equal((2L, 1, "Новый", "A", user.LibraryId), (orders[0].RowsCount.Value, orders[0].StateId.Value, orders[0].StateName, orders[0].SafeKeeperName, orders[0].LibraryID.Value));
        // The search matches the reader's name regardless of case, and the row carries the LoginID
        // given when the order was created.
        Assert.Equal(user.LoginId, (await user.Client.GetFromJsonAsync<List<WebSafeKeepersOrdersGet_Result>>("api/SafeKeepers/Orders?searchString=ivan")).Single().LoginId);
        // One row at offset 1 with sortID=2 in the default direction gives N2, the reverse of the
        // direction-1 list above.
        Assert.Equal("N2", (await user.Client.GetFromJsonAsync<List<WebSafeKeepersOrdersGet_Result>>("api/SafeKeepers/Orders?rowsOnPage=1&rowsOffset=1&sortID=2")).Single().Number);
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebSafeKeepersOrdersGet_Result>>("api/SafeKeepers/Orders"));

        // Edit one, read it back; another owner sees nothing; a missing order gives -1
        Assert.Equal(id1, await (await user.Client.PutAsJsonAsync("api/SafeKeepers/Orders/Info", new { ID = id1, Number = "N1a", CellNumber = 5, StateID = 1, SafeKeeperID = a })).Content.ReadFromJsonAsync<int>());
        // The edit above named neither reader field, yet both keep their stored values in this
        // read-back.
        var info = (await user.Client.GetFromJsonAsync<List<WebSafeKeeperOrderInfoGet_Result>>($"api/SafeKeepers/Orders/Info?orderID={id1}")).Single();
        Assert.Equal(("N1a", 5, "R1", "Ivanov", a), (info.Number, info.CellNumber.Value, info.ReaderRFID, info.ReaderFIO, info.SafeKeeperId.Value));
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebSafeKeeperOrderInfoGet_Result>>($"api/SafeKeepers/Orders/Info?orderID={id1}"));
        // Editing an order that does not exist returns -1.
        Assert.Equal(-1, await (await user.Client.PutAsJsonAsync("api/SafeKeepers/Orders/Info", new { ID = int.MaxValue, Number = "X" })).Content.ReadFromJsonAsync<int>());

        // Books of the order: add two, remove one, mark one processed
        (await user.Client.PostAsJsonAsync("api/SafeKeepers/Orders/Body", new { OrderID = id1, BookRfid = "B1", BookInfo = "Book 1" })).EnsureSuccessStatusCode();
        (await user.Client.PostAsJsonAsync("api/SafeKeepers/Orders/Body", new { OrderID = id1, BookRfid = "B2", BookInfo = "Book 2" })).EnsureSuccessStatusCode();
        var books = await user.Client.GetFromJsonAsync<List<WebSafeKeeperOrderBodyGet_Result>>($"api/SafeKeepers/Orders/Body?orderID={id1}");
        Assert.Equal(new[] { "B1", "B2" }, books.Select(x => x.BookRFID).ToArray());
        // Each book row repeats the order's current number and reader. ModifierId is the caller's
        // login, and new books start unprocessed.
        Assert.Equal(("N1a", "Ivanov", user.LoginId, false), (books[0].OrderNumber, books[0].ReaderFIO, books[0].ModifierId.Value, books[0].IsProcessed.Value));
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebSafeKeeperOrderBodyGet_Result>>($"api/SafeKeepers/Orders/Body?orderID={id1}"));
        (await user.Client.SendAsync(SkRows.Delete("api/SafeKeepers/Orders/Body", new { ID = books[1].Id }))).EnsureSuccessStatusCode();
        (await user.Client.PostAsync($"api/SafeKeepers/Orders/Body/IsProcessed?bookRfid=B1&orderID={id1}", null)).EnsureSuccessStatusCode();
        // The second book was removed by its body Id. The first was marked processed with its RFID
        // and the order Id in the query string and no body, which also sets DateProcessed.
        var book = (await user.Client.GetFromJsonAsync<List<WebSafeKeeperOrderBodyGet_Result>>($"api/SafeKeepers/Orders/Body?orderID={id1}")).Single();
        Assert.True(book.IsProcessed.Value && book.DateProcessed.HasValue);

        // Cancel the order
        Assert.Equal(id1, await (await user.Client.SendAsync(SkRows.Delete("api/SafeKeepers/Orders/Info", new { ID = id1 }))).Content.ReadFromJsonAsync<int>());
        // Cancelling returned the order's Id. Afterwards its info is empty and only N2 remains
        // listed.
        Assert.Empty(await user.Client.GetFromJsonAsync<List<WebSafeKeeperOrderInfoGet_Result>>($"api/SafeKeepers/Orders/Info?orderID={id1}"));
        Assert.Equal(new[] { "N2" }, (await user.Client.GetFromJsonAsync<List<WebSafeKeepersOrdersGet_Result>>("api/SafeKeepers/Orders")).Select(o => o.Number));
    }

    [Fact]
    public async Task ReaderAndAdministratorHistory()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        using (var db = service.Db())
        {
            var type = SkRows.SafekeeperType(db, "Хранение");
            var a = SkRows.Station(db, user.LibraryId, "A", type);
            var f = SkRows.Station(db, other.LibraryId, "F", type);
            var put = new SkEventType { Name = "Положил" };
            var take = new SkEventType { Name = "Забрал" };
            // An administrator card owned by the user's owner, which the admin history row refers
            // to.
            var master = new SkMastersRfid { Rfid = "M1", LastName = "Admin", FirstName = "Anna", OwnerId = user.OwnerId, DateCreated = DateTime.Now };
            db.AddRange(put, take, master); db.SaveChanges();
            // Two reader events on A a minute apart, one reader event on the other owner's station
            // F, and one administrator event on A's cell 2.
            db.AddRange(new SkHistory { SafeKeeperId = a, CellNumber = 1, EventTypeId = put.Id, ReaderRfid = "R1", ReaderFio = "Ivanov", DateCreated = DateTime.Now.AddMinutes(-2) },
                new SkHistory { SafeKeeperId = a, CellNumber = 1, EventTypeId = take.Id, ReaderRfid = "R1", ReaderFio = "Ivanov", DateCreated = DateTime.Now.AddMinutes(-1) },
                new SkHistory { SafeKeeperId = f, CellNumber = 1, EventTypeId = put.Id, ReaderRfid = "R9", DateCreated = DateTime.Now },
                new SkHistoryMaster { SafeKeeperId = a, CellNumber = 2, EventTypeId = put.Id, MasterRfidId = master.Id, DateCreated = DateTime.Now });
            db.SaveChanges();
        }

        var readers = await user.Client.GetFromJsonAsync<List<WebSafeKeeperUserHistoryGet_Result>>("api/SafeKeepers/History/User");
        // Only A's reader events, oldest first. RowsCount is the total, 2.
        Assert.Equal(new[] { "Положил", "Забрал" }, readers.Select(h => h.EventTypeName).ToArray());
        Assert.Equal(("R1", "Ivanov", "A", 1, 2L), (readers[0].ReaderRFID, readers[0].ReaderFIO, readers[0].SafeKeeperName, readers[0].CellNumber.Value, readers[0].RowsCount.Value));
        // The search also matches the event type name, regardless of case.
        Assert.Equal("Забрал", (await user.Client.GetFromJsonAsync<List<WebSafeKeeperUserHistoryGet_Result>>("api/SafeKeepers/History/User?searchString=забр")).Single().EventTypeName);
        // The other owner sees only the event on its own station F.
        Assert.Equal("R9", (await other.Client.GetFromJsonAsync<List<WebSafeKeeperUserHistoryGet_Result>>("api/SafeKeepers/History/User")).Single().ReaderRFID);

        var admins = await user.Client.GetFromJsonAsync<List<WebSafeKeeperAdminHistoryGet_Result>>($"api/SafeKeepers/History/Admin?libraryID={user.LibraryId}");
        // AdminFIO joins the last and first names with a space. The row comes only from the
        // administrator history.
        Assert.Equal(("M1", "Admin Anna", 2, "Положил"), (admins.Single().AdminRFID, admins.Single().AdminFIO, admins.Single().CellNumber.Value, admins.Single().EventTypeName));
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebSafeKeeperAdminHistoryGet_Result>>("api/SafeKeepers/History/Admin"));
    }

    [Fact]
    public async Task AdministratorsAndTheirSafekeepers()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        Guid a, b;
        using (var db = service.Db())
        {
            var type = SkRows.SafekeeperType(db, "Бронирование");
            a = SkRows.Station(db, user.LibraryId, "A", type);
            b = SkRows.Station(db, user.LibraryId, "B", type);
        }

        // Adding an administrator returns its Id.
        var m1 = await (await user.Client.PostAsJsonAsync("api/SafeKeepers/Administrators", new { Rfid = "M1", LastName = "Petrova", FirstName = "Olga", SecondName = "I." })).Content.ReadFromJsonAsync<int>();
        var m2 = await (await user.Client.PostAsJsonAsync("api/SafeKeepers/Administrators", new { Rfid = "M2", LastName = "Ivanova", FirstName = "Anna" })).Content.ReadFromJsonAsync<int>();
        var masters = await user.Client.GetFromJsonAsync<List<WebSafeKeeperMastersGet_Result>>("api/SafeKeepers/Administrators");
        // m2 is listed before m1. RowsCount is the total, 2, and a new administrator is not marked
        // deleted.
        Assert.Equal(new[] { m2, m1 }, masters.Select(m => m.Id.Value).ToArray());
        Assert.Equal(("M1", "Petrova", "Olga", "I.", false, 2L), (masters[1].RFID, masters[1].LastName, masters[1].FirstName, masters[1].SecondName, masters[1].IsDeleted.Value, masters[1].RowsCount.Value));
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebSafeKeeperMastersGet_Result>>("api/SafeKeepers/Administrators"));

        // Edit; another owner can't edit or delete it (-1)
        Assert.Equal(m1, await (await user.Client.PutAsJsonAsync("api/SafeKeepers/Administrators", new { ID = m1, Rfid = "M1b", LastName = "Sidorova" })).Content.ReadFromJsonAsync<int>());
        // Fields left out of the owner's edit above, such as FirstName, keep their values, as the
        // search below shows. Edit and delete by the other owner both return -1.
        Assert.Equal(-1, await (await other.Client.PutAsJsonAsync("api/SafeKeepers/Administrators", new { ID = m1, Rfid = "X" })).Content.ReadFromJsonAsync<int>());
        Assert.Equal(-1, await (await other.Client.SendAsync(SkRows.Delete("api/SafeKeepers/Administrators", new { ID = m1 }))).Content.ReadFromJsonAsync<int>());
        // The search matches the RFID regardless of case.
        var edited = (await user.Client.GetFromJsonAsync<List<WebSafeKeeperMastersGet_Result>>("api/SafeKeepers/Administrators?searchString=m1b")).Single();
        Assert.Equal(("M1b", "Sidorova", "Olga"), (edited.RFID, edited.LastName, edited.FirstName));

        // Bind safekeeper B to m1, then unbind
        (await user.Client.PutAsJsonAsync("api/SafeKeepers/Administrators/Info", new { AdministratorID = m1, SafekeeperID = b })).EnsureSuccessStatusCode();
        // Lists each of the owner's safekeepers, with IsAllow showing whether the administrator is
        // bound to it. After the PUT above, only B is bound.
        var bound = await user.Client.GetFromJsonAsync<List<WebSafeKeepersByMasterIdGet_Result>>($"api/SafeKeepers/Administrators/Info?administratorID={m1}");
        Assert.Equal(new[] { ("A", false), ("B", true) }, bound.Select(s => (s.SafeKeeperName, s.IsAllow.Value)).ToArray());
        (await user.Client.SendAsync(SkRows.Delete("api/SafeKeepers/Administrators/Info", new { AdministratorID = m1, SafekeeperID = b }))).EnsureSuccessStatusCode();
        bound = await user.Client.GetFromJsonAsync<List<WebSafeKeepersByMasterIdGet_Result>>($"api/SafeKeepers/Administrators/Info?administratorID={m1}");
        // The DELETE above sent the same administrator and safekeeper pair in its body and cleared
        // B's binding.
        Assert.All(bound, s => Assert.False(s.IsAllow.Value));

        // Delete m2: gone from the list of active ones, shown among the deleted
        Assert.Equal(m2, await (await user.Client.SendAsync(SkRows.Delete("api/SafeKeepers/Administrators", new { ID = m2 }))).Content.ReadFromJsonAsync<int>());
        // The DELETE above returned m2's Id. By default the list shows only administrators that
        // are not deleted, and filterID=1 shows the deleted ones.
        Assert.Equal(new[] { m1 }, (await user.Client.GetFromJsonAsync<List<WebSafeKeeperMastersGet_Result>>("api/SafeKeepers/Administrators")).Select(m => m.Id.Value));
        Assert.Equal(new[] { m2 }, (await user.Client.GetFromJsonAsync<List<WebSafeKeeperMastersGet_Result>>("api/SafeKeepers/Administrators?filterID=1")).Select(m => m.Id.Value));
    }
}

[Collection("Service")]
public class VendingsTests(ServiceFixture service)
{
    [Fact]
    public async Task ListCardStateMonitoringAndHistory()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        Guid v1, v2;
        using (var db = service.Db())
        {
            // V1 has a LastUpdate and shows online; V2 has none.
            v1 = SkRows.Station(db, user.LibraryId, "V1", SkRows.VendingType, lastUpdate: DateTime.Now);
            v2 = SkRows.Station(db, user.LibraryId, "V2", SkRows.VendingType);
            // A safekeeper of the same owner and another owner's vending station; neither may
            // appear in the owner's vending list.
            SkRows.Station(db, user.LibraryId, "Safekeeper", SkRows.SafekeeperType(db, "Хранение"));
            SkRows.Station(db, other.LibraryId, "Foreign", SkRows.VendingType);
            var master = new SkMastersRfid { Rfid = "M1", OwnerId = user.OwnerId, DateCreated = DateTime.Now };
            db.Add(master); db.SaveChanges();
            // Books are added out of cell order. The third has a DateOut and a UserCode, so it has
            // been given out.
            db.AddRange(new SkVendingBook { VendingStationId = v1, CellNumber = 2, BookCode = "C2", BookName = "War and Peace", MasterId = master.Id, DateIn = DateTime.Now },
                new SkVendingBook { VendingStationId = v1, CellNumber = 1, BookCode = "C1", BookName = "Anna Karenina", MasterId = master.Id, DateIn = DateTime.Now },
                new SkVendingBook { VendingStationId = v1, CellNumber = 3, BookCode = "C3", BookName = "Taken", MasterId = master.Id, DateIn = DateTime.Now, DateOut = DateTime.Now, UserCode = "R1" });
            // A reader whose RFID code equals the UserCode that SkRows.Events gives to message m2.
            db.Add(new RdrReader { Name = "Reader m2", RfidCode = "R-m2", OwnerId = user.OwnerId, DateCreated = DateTime.Now });
            db.SaveChanges();
            SkRows.Events(db, v1, "m1", "m2");
        }

        // Only the owner's vendings
        var list = await user.Client.GetFromJsonAsync<List<WebVendingsGet_Result>>("api/Vendings");
        Assert.Equal(new[] { v1, v2 }, list.Select(v => v.ID.Value).ToArray());
        Assert.Equal(("V1", "SN-V1", true, user.LibraryId), (list[0].Name, list[0].SN, list[0].IsOnline.Value, list[0].LibraryID.Value));
        Assert.False(list[1].IsOnline.Value);
        // The other owner sees only its own vending station.
        Assert.Single(await other.Client.GetFromJsonAsync<List<WebVendingsGet_Result>>("api/Vendings"));

        // Edit the card
        (await user.Client.PutAsJsonAsync("api/Vendings", new { ID = v2, Name = "V2 renamed", LibraryID = user.LibraryId })).EnsureSuccessStatusCode();
        // The owner's rename of V2 shows in the list. The other owner's edit returns false and
        // leaves the name unchanged.
        Assert.Contains(await user.Client.GetFromJsonAsync<List<WebVendingsGet_Result>>("api/Vendings"), v => v.ID == v2 && v.Name == "V2 renamed");
        Assert.False(await (await other.Client.PutAsJsonAsync("api/Vendings", new { ID = v2, Name = "Hijack" })).Content.ReadFromJsonAsync<bool>());
        Assert.Contains(await user.Client.GetFromJsonAsync<List<WebVendingsGet_Result>>("api/Vendings"), v => v.ID == v2 && v.Name == "V2 renamed");

        // Books lying in the vending (the one given out is not), with search and paging
        var books = await user.Client.GetFromJsonAsync<List<WebVendingStateGet_Result>>($"api/Vendings/State?stationID={v1}");
        // Books still in the vending station, ordered by cell number. The given-out book is left
        // out.
        Assert.Equal(new[] { ("C1", 1, "Anna Karenina"), ("C2", 2, "War and Peace") }, books.Select(b => (b.BookCode, b.CellNumber.Value, b.BookName)).ToArray());
        Assert.Equal("C2", (await user.Client.GetFromJsonAsync<List<WebVendingStateGet_Result>>($"api/Vendings/State?stationID={v1}&searchString=peace")).Single().BookCode);
        // One row per page at offset 1 gives the second book, C2. RowsCount is the total, 2.
        var page = (await user.Client.GetFromJsonAsync<List<WebVendingStateGet_Result>>($"api/Vendings/State?stationID={v1}&rowsOnPage=1&rowsOffset=1")).Single();
        Assert.Equal(("C2", 2L), (page.BookCode, page.RowsCount.Value));

        // Monitoring and history of events
        var events = await user.Client.GetFromJsonAsync<List<WebStationMonitoringGet_Result>>($"api/Vendings/Monitoring?stationID={v1}");
        // With no sort given, monitoring lists the events oldest first.
        Assert.Equal(new[] { "m1", "m2" }, events.Select(e => e.Message).ToArray());
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebStationMonitoringGet_Result>>($"api/Vendings/Monitoring?stationID={v1}"));
        // History covers all of the owner's vending stations. With sortDirection=1 the newest
        // event comes first.
        var history = await user.Client.GetFromJsonAsync<List<WebVendingsHistoryGet_Result>>("api/Vendings/History?sortDirection=1");
        Assert.Equal(new[] { "m2", "m1" }, history.Select(h => h.Message).ToArray());
        // UserName is found by matching the event's UserCode to a reader's RFID code.
        Assert.Equal(("V1", "Event", "R-m2", "Reader m2", 2L), (history[0].StationName, history[0].EventName, history[0].UserCode, history[0].UserName, history[0].RowsCount.Value));
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebVendingsHistoryGet_Result>>("api/Vendings/History"));
    }

    [Fact]
    public async Task OrdersAndTheirBooks()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        Guid v, sk;
        using (var db = service.Db())
        {
            v = SkRows.Station(db, user.LibraryId, "V", SkRows.VendingType);
            sk = SkRows.Station(db, user.LibraryId, "Safekeeper", SkRows.SafekeeperType(db, "Бронирование"));
        }

        // Add two orders (the cell number is not kept for vendings); the safekeeper's order is not listed here
        var id1 = await (await user.Client.PostAsJsonAsync("api/Vendings/Orders/Info", new { Number = "V1", CellNumber = 7, ReaderRFID = "R1", ReaderFIO = "Ivanov", SafeKeeperID = v })).Content.ReadFromJsonAsync<int>();
        // The first order above was sent with CellNumber 7, which reads back as null.
        var id2 = await (await user.Client.PostAsJsonAsync("api/Vendings/Orders/Info", new { Number = "V2", ReaderRFID = "R2", ReaderFIO = "Petrov", SafeKeeperID = v })).Content.ReadFromJsonAsync<int>();
        // A safekeeper order, which must not appear in the vending list.
        await user.Client.PostAsJsonAsync("api/SafeKeepers/Orders/Info", new { Number = "S1", SafeKeeperID = sk });
        Assert.True(id1 > 0 && id2 > id1);

        var orders = await user.Client.GetFromJsonAsync<List<WebVendingOrdersGet_Result>>("api/Vendings/Orders");
        Assert.Equal(new[] { "V1", "V2" }, orders.Select(o => o.Number).ToArray());
        // LoginId is the caller's login even though none was sent. RowsCount 2 counts only the
        // vending orders.
        Assert.Equal((user.LoginId, (int?)null, "Новый", "V", 2L), (orders[0].LoginId.Value, orders[0].CellNumber, orders[0].StateName, orders[0].SafeKeeperName, orders[0].RowsCount.Value));
        Assert.Equal("V2", (await user.Client.GetFromJsonAsync<List<WebVendingOrdersGet_Result>>("api/Vendings/Orders?searchString=petr")).Single().Number);
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebVendingOrdersGet_Result>>("api/Vendings/Orders"));

        // Edit, read back; another owner sees nothing
        Assert.Equal(id2, await (await user.Client.PutAsJsonAsync("api/Vendings/Orders/Info", new { ID = id2, Number = "V2a", ReaderFIO = "Sidorov", SafeKeeperID = v })).Content.ReadFromJsonAsync<int>());
        // The edit above left out ReaderRFID, which keeps its value R2 in this read-back.
        var info = (await user.Client.GetFromJsonAsync<List<WebSafeKeeperOrderInfoGet_Result>>($"api/Vendings/Orders/Info?orderID={id2}")).Single();
        Assert.Equal(("V2a", "Sidorov", "R2"), (info.Number, info.ReaderFIO, info.ReaderRFID));
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebSafeKeeperOrderInfoGet_Result>>($"api/Vendings/Orders/Info?orderID={id2}"));

        // Books: add two, remove one by its RFID, mark the other processed (read back through the shared body list)
        (await user.Client.PostAsJsonAsync("api/Vendings/Orders/Body", new { OrderID = id2, BookRfid = "B1", BookInfo = "Book 1" })).EnsureSuccessStatusCode();
        (await user.Client.PostAsJsonAsync("api/Vendings/Orders/Body", new { OrderID = id2, BookRfid = "B2", BookInfo = "Book 2" })).EnsureSuccessStatusCode();
        (await user.Client.SendAsync(SkRows.Delete("api/Vendings/Orders/Body", new { OrderID = id2, BookRfid = "B2" }))).EnsureSuccessStatusCode();
        (await user.Client.PostAsync($"api/Vendings/Orders/Body/IsProcessed?bookRfid=B1&orderID={id2}", null)).EnsureSuccessStatusCode();
        // Vending order books are removed by order Id and RFID rather than by body Id. Read
        // through the SafeKeepers body list, only B1 is left, processed, with the caller's login
        // as modifier.
        var book = (await user.Client.GetFromJsonAsync<List<WebSafeKeeperOrderBodyGet_Result>>($"api/SafeKeepers/Orders/Body?orderID={id2}")).Single();
        Assert.Equal(("B1", true, user.LoginId), (book.BookRFID, book.IsProcessed.Value, book.ModifierId.Value));

        // Cancel an order; cancelling it again gives -1
        Assert.Equal(id1, await (await user.Client.SendAsync(SkRows.Delete("api/Vendings/Orders/Info", new { ID = id1 }))).Content.ReadFromJsonAsync<int>());
        // The first cancel above returned the order's Id. The cancelled order is no longer found,
        // so a second cancel returns -1.
        Assert.Equal(-1, await (await user.Client.SendAsync(SkRows.Delete("api/Vendings/Orders/Info", new { ID = id1 }))).Content.ReadFromJsonAsync<int>());
        // Only the edited order V2a remains in the vending list.
        Assert.Equal(new[] { "V2a" }, (await user.Client.GetFromJsonAsync<List<WebVendingOrdersGet_Result>>("api/Vendings/Orders")).Select(o => o.Number));
    }
}
