using System.Net.Http.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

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
            v1 = SkRows.Station(db, user.LibraryId, "V1", SkRows.VendingType, lastUpdate: DateTime.Now);
            v2 = SkRows.Station(db, user.LibraryId, "V2", SkRows.VendingType);
            SkRows.Station(db, user.LibraryId, "Safekeeper", SkRows.SafekeeperType(db, "Хранение"));
            SkRows.Station(db, other.LibraryId, "Foreign", SkRows.VendingType);
            var master = new SkMastersRfid { Rfid = "M1", OwnerId = user.OwnerId, DateCreated = DateTime.Now };
            db.Add(master); db.SaveChanges();
            db.AddRange(new SkVendingBook { VendingStationId = v1, CellNumber = 2, BookCode = "C2", BookName = "War and Peace", MasterId = master.Id, DateIn = DateTime.Now },
                new SkVendingBook { VendingStationId = v1, CellNumber = 1, BookCode = "C1", BookName = "Anna Karenina", MasterId = master.Id, DateIn = DateTime.Now },
                new SkVendingBook { VendingStationId = v1, CellNumber = 3, BookCode = "C3", BookName = "Taken", MasterId = master.Id, DateIn = DateTime.Now, DateOut = DateTime.Now, UserCode = "R1" });
            db.Add(new RdrReader { Name = "Reader m2", RfidCode = "R-m2", OwnerId = user.OwnerId, DateCreated = DateTime.Now });
            db.SaveChanges();
            SkRows.Events(db, v1, "m1", "m2");
        }

        // Only the owner's vendings
        var list = await user.Client.GetFromJsonAsync<List<WebVendingsGet_Result>>("api/Vendings");
        Assert.Equal(new[] { v1, v2 }, list.Select(v => v.ID.Value).ToArray());
        Assert.Equal(("V1", "SN-V1", true, user.LibraryId), (list[0].Name, list[0].SN, list[0].IsOnline.Value, list[0].LibraryID.Value));
        Assert.False(list[1].IsOnline.Value);
        Assert.Single(await other.Client.GetFromJsonAsync<List<WebVendingsGet_Result>>("api/Vendings"));

        // Edit the card
        (await user.Client.PutAsJsonAsync("api/Vendings", new { ID = v2, Name = "V2 renamed", LibraryID = user.LibraryId })).EnsureSuccessStatusCode();
        Assert.Contains(await user.Client.GetFromJsonAsync<List<WebVendingsGet_Result>>("api/Vendings"), v => v.ID == v2 && v.Name == "V2 renamed");

        // Books lying in the vending (the one given out is not), with search and paging
        var books = await user.Client.GetFromJsonAsync<List<WebVendingStateGet_Result>>($"api/Vendings/State?stationID={v1}");
        Assert.Equal(new[] { ("C1", 1, "Anna Karenina"), ("C2", 2, "War and Peace") }, books.Select(b => (b.BookCode, b.CellNumber.Value, b.BookName)).ToArray());
        Assert.Equal("C2", (await user.Client.GetFromJsonAsync<List<WebVendingStateGet_Result>>($"api/Vendings/State?stationID={v1}&searchString=peace")).Single().BookCode);
        var page = (await user.Client.GetFromJsonAsync<List<WebVendingStateGet_Result>>($"api/Vendings/State?stationID={v1}&rowsOnPage=1&rowsOffset=1")).Single();
        Assert.Equal(("C2", 2L), (page.BookCode, page.RowsCount.Value));

        // Monitoring and history of events
        var events = await user.Client.GetFromJsonAsync<List<WebStationMonitoringGet_Result>>($"api/Vendings/Monitoring?stationID={v1}");
        Assert.Equal(new[] { "m1", "m2" }, events.Select(e => e.Message).ToArray());
        var history = await user.Client.GetFromJsonAsync<List<WebVendingsHistoryGet_Result>>("api/Vendings/History?sortDirection=1");
        Assert.Equal(new[] { "m2", "m1" }, history.Select(h => h.Message).ToArray());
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
        var id2 = await (await user.Client.PostAsJsonAsync("api/Vendings/Orders/Info", new { Number = "V2", ReaderRFID = "R2", ReaderFIO = "Petrov", SafeKeeperID = v })).Content.ReadFromJsonAsync<int>();
        await user.Client.PostAsJsonAsync("api/SafeKeepers/Orders/Info", new { Number = "S1", SafeKeeperID = sk });
        Assert.True(id1 > 0 && id2 > id1);

        var orders = await user.Client.GetFromJsonAsync<List<WebVendingOrdersGet_Result>>("api/Vendings/Orders");
        Assert.Equal(new[] { "V1", "V2" }, orders.Select(o => o.Number).ToArray());
        Assert.Equal((user.LoginId, (int?)null, "Новый", "V", 2L), (orders[0].LoginId.Value, orders[0].CellNumber, orders[0].StateName, orders[0].SafeKeeperName, orders[0].RowsCount.Value));
        Assert.Equal("V2", (await user.Client.GetFromJsonAsync<List<WebVendingOrdersGet_Result>>("api/Vendings/Orders?searchString=petr")).Single().Number);
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebVendingOrdersGet_Result>>("api/Vendings/Orders"));

        // Edit, read back; another owner sees nothing
        Assert.Equal(id2, await (await user.Client.PutAsJsonAsync("api/Vendings/Orders/Info", new { ID = id2, Number = "V2a", ReaderFIO = "Sidorov", SafeKeeperID = v })).Content.ReadFromJsonAsync<int>());
        var info = (await user.Client.GetFromJsonAsync<List<WebSafeKeeperOrderInfoGet_Result>>($"api/Vendings/Orders/Info?orderID={id2}")).Single();
        Assert.Equal(("V2a", "Sidorov", "R2"), (info.Number, info.ReaderFIO, info.ReaderRFID));
        Assert.Empty(await other.Client.GetFromJsonAsync<List<WebSafeKeeperOrderInfoGet_Result>>($"api/Vendings/Orders/Info?orderID={id2}"));

        // Books: add two, remove one by its RFID, mark the other processed (read back through the shared body list)
        (await user.Client.PostAsJsonAsync("api/Vendings/Orders/Body", new { OrderID = id2, BookRfid = "B1", BookInfo = "Book 1" })).EnsureSuccessStatusCode();
        (await user.Client.PostAsJsonAsync("api/Vendings/Orders/Body", new { OrderID = id2, BookRfid = "B2", BookInfo = "Book 2" })).EnsureSuccessStatusCode();
        (await user.Client.SendAsync(SkRows.Delete("api/Vendings/Orders/Body", new { OrderID = id2, BookRfid = "B2" }))).EnsureSuccessStatusCode();
        (await user.Client.PostAsync($"api/Vendings/Orders/Body/IsProcessed?bookRfid=B1&orderID={id2}", null)).EnsureSuccessStatusCode();
        var book = (await user.Client.GetFromJsonAsync<List<WebSafeKeeperOrderBodyGet_Result>>($"api/SafeKeepers/Orders/Body?orderID={id2}")).Single();
        Assert.Equal(("B1", true, user.LoginId), (book.BookRFID, book.IsProcessed.Value, book.ModifierId.Value));

        // Cancel an order; cancelling it again gives -1
        Assert.Equal(id1, await (await user.Client.SendAsync(SkRows.Delete("api/Vendings/Orders/Info", new { ID = id1 }))).Content.ReadFromJsonAsync<int>());
        Assert.Equal(-1, await (await user.Client.SendAsync(SkRows.Delete("api/Vendings/Orders/Info", new { ID = id1 }))).Content.ReadFromJsonAsync<int>());
        Assert.Equal(new[] { "V2a" }, (await user.Client.GetFromJsonAsync<List<WebVendingOrdersGet_Result>>("api/Vendings/Orders")).Select(o => o.Number));
    }
}
