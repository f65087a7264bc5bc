using System.Net.Http.Json;
using System.Text.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class SmartShelvesTests(ServiceFixture service)
{
    const int SmartShelfType = 2;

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

        var put = await user.Client.PutAsJsonAsync("api/SmartShelves", new { ID = shelf, Name = "Shelf 2" });
        Assert.True(await put.Content.ReadFromJsonAsync<bool>());
        list = await user.Client.GetFromJsonAsync<JsonElement[]>("api/SmartShelves");
        Assert.Equal("Shelf 2", list.Single().GetProperty("name").GetString());
        Assert.Equal(user.LibraryId, list[0].GetProperty("libraryID").GetGuid());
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
            db.AddRange(books.Select((b, i) => new MonBookShelvesStat { StationId = shelf, BookId = b.Id, IsOnline = i < 2, CountTakes = i + 4, DateCreated = DateTime.Now }));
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

        var found = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Books?stationID={shelf}&searchString=karenina");
        Assert.Equal("C0", found.Single().GetProperty("bookCode").GetString());
    }

    [Fact]
    public async Task DashboardReturnsStatsAndMonitoring()
    {
        var user = await service.NewUser();
        var shelf = StationsTests.NewStation(service, user.LibraryId, "Shelf", SmartShelfType);
        using (var db = service.Db())
        {
            db.Add(new LibBook { BookName = "Returned book", BookCode = "RB1", LibraryId = user.LibraryId, DateCreated = DateTime.Now });
            db.Add(new RdrReader { Name = "Petrov", RfidCode = "U7", OwnerId = user.OwnerId, DateCreated = DateTime.Now });
            db.SaveChanges();
        }
        var old = new DateTime(2024, 2, 1, 12, 0, 0);
        StationsTests.AddEvents(service,
            new MonStationsEventHistory { StationId = shelf, DateEvent = DateTime.Now, EventId = 11, Count = 2 },
            new MonStationsEventHistory { StationId = shelf, DateEvent = old, EventId = 11 },
            new MonStationsEventHistory { StationId = shelf, DateEvent = old, EventId = 10, Count = 3 },
            new MonStationsEventHistory { StationId = shelf, DateEvent = DateTime.Now, EventId = 5, UserCode = "U7", Message = "RB1" },
            new MonStationsEventHistory { StationId = shelf, DateEvent = old, EventId = 5, UserCode = "U8", Message = "X" });

        var dash = (await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Dashboard?stationID={shelf}")).Single();
        Assert.Equal([2L, 3L, 0L, 3L, 1L, 2L], new[] { "takesCountToday", "takesCountOverall", "putCountToday", "putCountOverall",
            "returnsCountToday", "returnsCountOverall" }.Select(p => dash.GetProperty(p).GetInt64()));

        var returns = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Returns?stationID={shelf}");
        Assert.Equal(["RB1", "X"], returns.Select(r => r.GetProperty("bookCode").GetString()));
        Assert.Equal("Returned book", returns[0].GetProperty("bookName").GetString());
        Assert.Equal("Petrov", returns[0].GetProperty("readerName").GetString());
        var found = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Returns?stationID={shelf}&searchString=petrov&dateStart=2024-03-01T00:00:00");
        Assert.Equal("U7", found.Single().GetProperty("userCode").GetString());
        Assert.Empty(await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Returns?stationID={shelf}&dateEnd=2024-01-01T00:00:00"));

        var stats = (await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Stats?stationID={shelf}")).Single();
        Assert.Equal(3, stats.GetProperty("booksPutCount").GetInt64());
        var monitoring = await user.Client.GetFromJsonAsync<JsonElement[]>($"api/SmartShelves/Monitoring?stationID={shelf}&searchString=RB1");
        Assert.Equal("Возврат книги", monitoring.Single().GetProperty("eventName").GetString());
    }
}
