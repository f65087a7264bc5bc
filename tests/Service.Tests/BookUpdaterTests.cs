/*
 * Integration tests for the api.svc/book endpoints, called with the fixture's plain client rather
 * than a user's client, with the library id passed in each JSON body. Data is seeded directly
 * through service.Db(), and results are checked both in the responses and by reading rows back.
 * The tests cover which book codes still lack details, info updates, the books cache and its link
 * to book-keeping state, and the online record of the book updater service.
 */
using System.Net.Http.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class BookUpdaterTests(ServiceFixture service)
{
    /// <summary>
    /// "RF" plus ten hex characters from a new Guid, so each call gives a code unused by other
    /// rows.
    /// </summary>
    static string Code() => "RF" + Guid.NewGuid().ToString("N")[..10];

    /// <summary>
    /// Posts only the library id and reads back a JSON list of codes; a non-success status fails
    /// the test here.
    /// </summary>
    static async Task<List<string>> Codes(HttpClient client, string route, Guid libraryId)
    {
        var response = await client.PostAsJsonAsync("api.svc/book/" + route, new { LibraryID = libraryId });
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<string>>();
    }

    [Fact]
    public async Task BookCodesWithoutDetailsAndInfoUpdates()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var client = service.CreateClient();
        // a and b are bare rows, done already has a name and DateUpdated, and foreign belongs to
        // the other library.
        var (a, b, done, foreign) = (Code(), Code(), Code(), Code());
        using (var db = service.Db())
        {
            db.AddRange(new LibBook { BookCode = a, LibraryId = user.LibraryId, DateCreated = DateTime.Now },
                        new LibBook { BookCode = b, LibraryId = user.LibraryId, DateCreated = DateTime.Now },
                        new LibBook { BookCode = done, BookName = "Known", LibraryId = user.LibraryId, DateCreated = DateTime.Now, DateUpdated = DateTime.Now },
                        new LibBook { BookCode = foreign, LibraryId = other.LibraryId, DateCreated = DateTime.Now });
            db.SaveChanges();
        }
        // Only a and b come back, in that order; the named, updated book and the other library's
        // book are left out.
        Assert.Equal(new[] { a, b }, await Codes(client, "BookCodeGet", user.LibraryId));

        var response = await client.PostAsJsonAsync("api.svc/book/BookInfoUpdate", new { BookCode = a, BookName = "War and Peace", BookPlace = "Hall 1", IsBook = 1, LibraryID = user.LibraryId });
        // BookInfoUpdate answers true in its body.
        Assert.True(await response.Content.ReadFromJsonAsync<bool>());
        response = await client.PostAsJsonAsync("api.svc/book/BookFullInfoUpdate", new { BookCode = b, BookName = "Anna Karenina", AuthorsName = "L. Tolstoy", BookPlace = "Hall 2", IsBook = 0, LibraryID = user.LibraryId, StateID = 2 });
        response.EnsureSuccessStatusCode();
        var fresh = Code(); // a code the library didn't have yet is added by the full update
        (await client.PostAsJsonAsync("api.svc/book/BookFullInfoUpdate", new { BookCode = fresh, BookName = "New", AuthorsName = "Author", IsBook = 1, LibraryID = user.LibraryId, StateID = 1 })).EnsureSuccessStatusCode();

        // After the updates, none of the library's codes are listed, including fresh, while the
        // other library's code is still listed.
        Assert.Empty(await Codes(client, "BookCodeGet", user.LibraryId));
        Assert.Equal(new[] { foreign }, await Codes(client, "BookCodeGet", other.LibraryId));
        using (var db = service.Db())
        {
            var books = db.Set<LibBook>().Where(x => x.LibraryId == user.LibraryId).ToDictionary(x => x.BookCode);
            // The plain update leaves AuthorsName null; the full update below sets authors and
            // state.
            Assert.Equal(("War and Peace", "Hall 1", 1, null), (books[a].BookName, books[a].BookPlace, books[a].IsBook, books[a].AuthorsName));
            Assert.Equal(("Anna Karenina", "L. Tolstoy", "Hall 2", 0, 2), (books[b].BookName, books[b].AuthorsName, books[b].BookPlace, books[b].IsBook, books[b].StateId));
            Assert.Equal(("New", "Author", 1), (books[fresh].BookName, books[fresh].AuthorsName, books[fresh].StateId));
            // All three books now have DateUpdated set.
            Assert.All(new[] { a, b, fresh }, code => Assert.NotNull(books[code].DateUpdated));
        }
    }

    [Fact]
    public async Task BooksCacheAndBookKeepingState()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var client = service.CreateClient();
        var (x, y, checkedCode, foreign) = (Code(), Code(), Code(), Code());
        Guid cellId = Guid.NewGuid();
        using (var db = service.Db())
        {
            DateTime now = DateTime.Now;
            // y's DateCreated is one second after x's, checkedCode is already checked, and foreign
            // belongs to the other library; the expected order below is x then y.
            db.AddRange(new BkBooksCache { BookCode = x, LibraryId = user.LibraryId, DateCreated = now, DateLastUpdate = now },
                        new BkBooksCache { BookCode = y, LibraryId = user.LibraryId, DateCreated = now.AddSeconds(1), DateLastUpdate = now },
                        new BkBooksCache { BookCode = checkedCode, LibraryId = user.LibraryId, DateCreated = now, DateLastUpdate = now, IsChecked = true, DateChecked = now },
                        new BkBooksCache { BookCode = foreign, LibraryId = other.LibraryId, DateCreated = now, DateLastUpdate = now });
            // Section, case, shelf and cell are saved one step at a time because each row needs
            // the generated id of the one before; the cell id is set by the test.
            var section = new BkBookCaseSection { Name = "Section", LibraryId = user.LibraryId, DateCreated = now };
            db.Add(section);
            db.SaveChanges();
            var bookCase = new BkBookCase { Name = "Case", LibraryId = user.LibraryId, BookCaseSectionId = section.Id, DateCreated = now };
            db.Add(bookCase);
            db.SaveChanges();
            var shelf = new BkBookShelf { Name = "Shelf", BookCaseId = bookCase.Id, DateCreated = now };
            db.Add(shelf);
            db.SaveChanges();
            db.Add(new BkBookCell { Id = cellId, Number = 1, BookShelfId = shelf.Id, DateCreated = now });
            db.SaveChanges();
        }
        // Only x is placed on the cell, in state 1.
        BookKeepingTests.PlaceBook(service, user.LibraryId, x, cellId, 1);

        // Both lists give x and y but not the checked row or the other library's row.
        Assert.Equal(new[] { x, y }, await Codes(client, "BookCacheGet", user.LibraryId));
        Assert.Equal(new[] { x, y }, await Codes(client, "NewBooksFromBooksCacheGet", user.LibraryId));

        // The book's state in the stock placement changes and its cache row is checked
        var response = await client.PostAsJsonAsync("api.svc/book/BookKeepingUpdate", new { LibraryID = user.LibraryId, BookCode = x, StateID = 2 });
        // BookKeepingUpdate answers true in its body.
        Assert.True(await response.Content.ReadFromJsonAsync<bool>());
        // x has left the cache list, while the other library's list still holds foreign.
        Assert.Equal(new[] { y }, await Codes(client, "BookCacheGet", user.LibraryId));
        Assert.Equal(new[] { foreign }, await Codes(client, "NewBooksFromBooksCacheGet", other.LibraryId));
        // The user's client reads the cell, whose single book x now has state 2.
        var onCell = await user.Client.GetFromJsonAsync<List<System.Text.Json.JsonElement>>($"api/BookKeeping/Cells/Books?cellID={cellId}");
        Assert.Equal((x, 2), (onCell.Single().GetProperty("bookCode").GetString(), onCell.Single().GetProperty("stateID").GetInt32()));
    }

    [Fact]
    public async Task ServiceOnlineSetKeepsOneRowPerLibrary()
    {
        var user = await service.NewUser();
        var client = service.CreateClient();
        // The same library reports twice, first with version 1.0.0 and then with 1.2.0.
        foreach (var version in new[] { "1.0.0", "1.2.0" })
            Assert.True(await (await client.PostAsJsonAsync("api.svc/book/ServiceOnlineSet", new { LibraryID = user.LibraryId, Version = version })).Content.ReadFromJsonAsync<bool>());
        using var db = service.Db();
        // Single shows the second call updated the same row rather than adding another.
        var row = db.Set<MonService>().Single(s => s.LibraryId == user.LibraryId);
        Assert.Equal("1.2.0", row.Version);
        Assert.Equal("BookUpdater", db.Set<MonServiceType>().Single(t => t.Id == row.TypeId).Name);
        // DateLastOnline was set within the last minute.
        Assert.True(row.DateLastOnline > DateTime.Now.AddMinutes(-1));

        // The gate service reports its own type id, the one the BookUpdater's type has if a gate's could: both rows stay
        var gateTypeId = Math.Max(row.TypeId, 1);
        // The response is not checked; ServicesGet below shows whether a second row was added.
        await client.PostAsJsonAsync("api.svc/gate/ServiceOnlineSet", new { TypeID = gateTypeId, LibraryID = user.LibraryId, Version = "1.1" });
        var services = await (await client.PostAsJsonAsync("api.svc/stat/ServicesGet", new { OwnerID = user.OwnerId })).Content.ReadFromJsonAsync<List<StatServicesGet_Result>>();
        // Both rows are expected, BookUpdater first and then the gate's, told apart by version
        // even when the type ids match.
        Assert.Equal(new[] { (row.TypeId, "1.2.0"), (gateTypeId, "1.1") }, services.Select(s => (s.TypeID.Value, s.Version)));
    }
}
