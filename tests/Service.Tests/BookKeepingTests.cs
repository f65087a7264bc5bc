/*
 * Drives the api/BookKeeping endpoints over HTTP with clients from the shared Service fixture, and
 * uses a second owner to check that each list and edit covers only the caller's own rows. The
 * layout test builds sections, cases, shelves, cells and books top-down. Each level's Id is read
 * from the list of the level above and passed to the next call. The book counts checked near the
 * end hold only after every earlier add, rename and delete has run in that order. The second test
 * covers the background image and its opacity, coloured environment areas and station coordinates.
 * Colour, station type and station rows are written straight into the database through the
 * fixture's context.
 */
using System.Net;
using System.Net.Http.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class BookKeepingTests(ServiceFixture service)
{
    /// <summary>
    /// Response shapes for the list calls. GetFromJsonAsync uses the web JSON defaults, so
    /// camel-case response properties bind to these PascalCase positional parameters.
    /// </summary>
    record Section(int Id, string Name, int BookCasesCount, int BooksInSectionCount, int BooksReturnedCount, Guid LibraryID);
    /// <summary>
    /// One row per shelf, with the case columns repeated on each row of that case. BookShelfID is
    /// nullable, so a case with no shelf still comes back as a single row.
    /// </summary>
    record CaseShelf(int BookCaseSectionID, int BookCaseID, string BookCaseName, int BooksOnCaseCount, int BooksOnCaseReturnedCount,
        int BookShelvesCount, int? BookShelfID, string BookShelfName, int BooksOnShelfCount, string Coordinates);
    record Cell(Guid Id, int Number, int BookShelfID, int BooksOnCellCount, int BooksReturnedCount);
    /// <summary>
    /// FullPlaceName is the cell's path, joined as case name / shelf name / cell number, as the
    /// cell-books check shows.
    /// </summary>
    record BookOnCell(int BookID, string BookName, string BookCode, int StateID, string StateName, Guid BookCellID, string FullPlaceName);
    record Env(int Id, int ColorID, string ColorHTML, string Coordinates);

    /// <summary>
    /// Builds the request by hand so that PUT and DELETE can carry a JSON body, which
    /// HttpClient.DeleteAsync cannot send. A null body sends no content, for the cell calls that
    /// pass their arguments in the query string.
    /// </summary>
    static Task<HttpResponseMessage> Send(HttpClient client, HttpMethod method, string url, object body = null) =>
        client.SendAsync(new HttpRequestMessage(method, url) { Content = body == null ? null : JsonContent.Create(body) });

    /// <summary>A library book placed in a cell, in the given bk state (1 выдана, 2 возвращена).</summary>
    internal static int PlaceBook(ServiceFixture service, Guid libraryId, string code, Guid cellId, int stateId)
    {
        using var db = service.Db();
        var book = new LibBook { BookCode = code, BookName = "Book " + code, LibraryId = libraryId, DateCreated = DateTime.Now, IsBook = 1 };
        db.Add(book);
        // Saved before the BkBook is added, because that row needs the library book's generated
        // Id.
        db.SaveChanges();
        db.Add(new BkBook { BookId = book.Id, CellId = cellId, StateId = stateId, DateCreated = DateTime.Now });
        db.SaveChanges();
        // Returns the LibBook Id, which the layout test matches against BookID in the cell's book
        // list.
        return book.Id;
    }

    [Fact]
    public async Task LayoutSectionsCasesShelvesCellsAndBooksInCell()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var c = user.Client;
        var lib = user.LibraryId;

        // Sections: add two, edit one; another owner sees none and can't edit them
        foreach (var name in new[] { "A", "B" })
            (await Send(c, HttpMethod.Post, "api/BookKeeping/CaseSections", new { SectionName = name, LibraryID = lib })).EnsureSuccessStatusCode();
        // The indexes below assume the list comes back in insertion order, A then B.
        var sections = await c.GetFromJsonAsync<List<Section>>($"api/BookKeeping/CaseSections?libraryID={lib}");
        Assert.Equal(new[] { "A", "B" }, sections.Select(s => s.Name));
        var a = sections[0].Id;
        var b = sections[1].Id;
        (await Send(c, HttpMethod.Put, "api/BookKeeping/CaseSections", new { SectionID = a, SectionName = "A2", LibraryID = lib })).EnsureSuccessStatusCode();
        (await Send(other.Client, HttpMethod.Put, "api/BookKeeping/CaseSections", new { SectionID = b, SectionName = "hacked", LibraryID = lib })).EnsureSuccessStatusCode();
        // The other owner's rename of B above still returns a success status; the name list below
        // shows B unchanged. Without libraryID the list is scoped to the caller, so the other
        // owner gets nothing.
        Assert.Empty(await other.Client.GetFromJsonAsync<List<Section>>("api/BookKeeping/CaseSections"));
        sections = await c.GetFromJsonAsync<List<Section>>("api/BookKeeping/CaseSections");
        Assert.Equal(new[] { "A2", "B" }, sections.Select(s => s.Name));

        // Cases in section A: add two, edit one
        foreach (var name in new[] { "C1", "C2" })
            (await Send(c, HttpMethod.Post, "api/BookKeeping/Case", new { CaseName = name, Coordinates = "0,0", SectionID = a, LibraryID = lib })).EnsureSuccessStatusCode();
        // C2 has no shelf yet, so each case is a single row here.
        var rows = await c.GetFromJsonAsync<List<CaseShelf>>($"api/BookKeeping/CasesAndShelves?sectionID={a}&libraryID={lib}");
        Assert.Equal(new[] { "C1", "C2" }, rows.Select(r => r.BookCaseName));
        var c1 = rows[0].BookCaseID;
        var c2 = rows[1].BookCaseID;
        (await Send(c, HttpMethod.Put, "api/BookKeeping/Case", new { CaseID = c1, CaseName = "C1x", Coordinates = "10,20", SectionID = a, LibraryID = lib })).EnsureSuccessStatusCode();

        // Shelves on C1: add two, rename one, delete the other
        foreach (var name in new[] { "S1", "S2" })
            (await Send(c, HttpMethod.Post, "api/BookKeeping/Shelf", new { CaseID = c1, ShelfName = name })).EnsureSuccessStatusCode();
        rows = await c.GetFromJsonAsync<List<CaseShelf>>($"api/BookKeeping/CasesAndShelves?sectionID={a}");
        var onC1 = rows.Where(r => r.BookCaseID == c1).ToList();
        Assert.Equal(new[] { "S1", "S2" }, onC1.Select(r => r.BookShelfName));
        // The case rename and new coordinates show on every shelf row of C1. BookShelvesCount is
        // still 2 because S2 is only deleted after this.
        Assert.All(onC1, r => Assert.Equal(("C1x", "10,20", 2), (r.BookCaseName, r.Coordinates, r.BookShelvesCount)));
        var s1 = onC1[0].BookShelfID.Value;
        (await Send(c, HttpMethod.Put, "api/BookKeeping/Shelf", new { CaseID = c1, ShelfID = s1, ShelfName = "S1x" })).EnsureSuccessStatusCode();
        (await Send(c, HttpMethod.Delete, "api/BookKeeping/Shelf", new { CaseID = c1, ShelfID = onC1[1].BookShelfID })).EnsureSuccessStatusCode();

        // Cells on S1: add two (numbered in turn), delete one
        var cell1 = Guid.NewGuid();
        // Cell Ids are chosen by the client and sent in the query string. The server numbers cells
        // in the order they are added, 1 then 2.
        var cell2 = Guid.NewGuid();
        foreach (var cell in new[] { cell1, cell2 })
            (await Send(c, HttpMethod.Post, $"api/BookKeeping/Cells?shelfID={s1}&cellID={cell}")).EnsureSuccessStatusCode();
        var cells = await c.GetFromJsonAsync<List<Cell>>($"api/BookKeeping/Cells?shelfID={s1}");
        Assert.Equal(new[] { (cell1, 1), (cell2, 2) }, cells.Select(x => (x.Id, x.Number)));
        Assert.Empty(await other.Client.GetFromJsonAsync<List<Cell>>($"api/BookKeeping/Cells?shelfID={s1}"));
        (await Send(c, HttpMethod.Delete, $"api/BookKeeping/Cells?shelfID={s1}&cellID={cell2}")).EnsureSuccessStatusCode();
        // Foreign add and delete calls return false in the body rather than a failing status code.
        Assert.False(await (await Send(other.Client, HttpMethod.Post, $"api/BookKeeping/Cells?shelfID={s1}&cellID={Guid.NewGuid()}")).Content.ReadFromJsonAsync<bool>());
        Assert.False(await (await Send(other.Client, HttpMethod.Delete, $"api/BookKeeping/Cells?shelfID={s1}&cellID={cell1}")).Content.ReadFromJsonAsync<bool>());

        // Books in cell 1: one checked out, one returned; counts show up on cell, shelf, case and section
        var out1 = PlaceBook(service, lib, "BK-" + Guid.NewGuid().ToString("N")[..8], cell1, 1);
        // This call and the one above place one book in state 1 and one in state 2 in cell1. Each
        // code uses the first 8 hex digits of a new Guid.
        PlaceBook(service, lib, "BK-" + Guid.NewGuid().ToString("N")[..8], cell1, 2);
        var books = await c.GetFromJsonAsync<List<BookOnCell>>($"api/BookKeeping/Cells/Books?cellID={cell1}&libraryID={lib}");
        Assert.Equal(2, books.Count);
        // The place name joins the renamed case, the renamed shelf and the cell number: C1x / S1x
        // / 1.
        Assert.All(books, x => Assert.Equal((cell1, "C1x / S1x / 1"), (x.BookCellID, x.FullPlaceName)));
        Assert.Equal((1, "Выдана"), books.Where(x => x.BookID == out1).Select(x => (x.StateID, x.StateName)).Single());
        Assert.Empty(await other.Client.GetFromJsonAsync<List<BookOnCell>>($"api/BookKeeping/Cells/Books?cellID={cell1}"));
        cells = await c.GetFromJsonAsync<List<Cell>>($"api/BookKeeping/Cells?shelfID={s1}");
        // Only cell1 is left after cell2 was deleted. It holds 2 books, and 1 of them is returned
        // (state 2).
        Assert.Equal((cell1, 2, 1), cells.Select(x => (x.Id, x.BooksOnCellCount, x.BooksReturnedCount)).Single());
        rows = await c.GetFromJsonAsync<List<CaseShelf>>($"api/BookKeeping/CasesAndShelves?sectionID={a}");
        var shelf = rows.Single(r => r.BookCaseID == c1);
        // S2 was deleted, so C1 has exactly one row and a shelf count of 1. The shelf and the case
        // both count the same 2 books, 1 returned, because all the books are in S1's cell.
        Assert.Equal((s1, "S1x", 2, 2, 1, 1), (shelf.BookShelfID.Value, shelf.BookShelfName, shelf.BooksOnShelfCount, shelf.BooksOnCaseCount, shelf.BooksOnCaseReturnedCount, shelf.BookShelvesCount));
        var sectionA = (await c.GetFromJsonAsync<List<Section>>("api/BookKeeping/CaseSections")).Single(s => s.Id == a);
        // Section A still counts both cases, because C2 is deleted only below. Its book totals
        // match the shelf's: 2 books, 1 returned.
        Assert.Equal((2, 2, 1), (sectionA.BookCasesCount, sectionA.BooksInSectionCount, sectionA.BooksReturnedCount));

        // Delete case C2 and section B
        (await Send(c, HttpMethod.Delete, "api/BookKeeping/Case", new { CaseID = c2, SectionID = a, LibraryID = lib })).EnsureSuccessStatusCode();
        (await Send(c, HttpMethod.Delete, "api/BookKeeping/CaseSections", new { SectionID = b, LibraryID = lib })).EnsureSuccessStatusCode();
        rows = await c.GetFromJsonAsync<List<CaseShelf>>($"api/BookKeeping/CasesAndShelves?libraryID={lib}");
        // Distinct collapses the per-shelf rows. After C2 is deleted, C1 is the only case left in
        // the library.
        Assert.Equal(new[] { c1 }, rows.Select(r => r.BookCaseID).Distinct());
        Assert.Equal(new[] { a }, (await c.GetFromJsonAsync<List<Section>>("api/BookKeeping/CaseSections")).Select(s => s.Id));

        // A client with no user is refused with 401 rather than given an empty list.
        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().GetAsync("api/BookKeeping/CaseSections")).StatusCode);
    }

    [Fact]
    public async Task BackgroundOpacityEnvironmentAndStationCoordinates()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        var c = user.Client;
        var lib = user.LibraryId;

        // Background: first image adds it, opacity changes, a second image replaces it
        (await Send(c, HttpMethod.Put, "api/BookKeeping/Background", new { BackgroundImage = new[] { 1, 2, 3 }, LibraryID = lib })).EnsureSuccessStatusCode();
        // The PUT above had no BackgroundID, so it added the background. The image went out as a
        // JSON number array and comes back as a base64 string.
        var bg = (await c.GetFromJsonAsync<List<System.Text.Json.JsonElement>>($"api/BookKeeping/Background?libraryID={lib}")).Single();
        var bgId = bg.GetProperty("id").GetInt32();
        Assert.Equal(new byte[] { 1, 2, 3 }, bg.GetProperty("background").GetBytesFromBase64());
        (await Send(c, HttpMethod.Put, "api/BookKeeping/BackgroundOpacity", new { BackgroundID = bgId, Opacity = 0.4, LibraryID = lib })).EnsureSuccessStatusCode();
        (await Send(c, HttpMethod.Put, "api/BookKeeping/Background", new { BackgroundID = bgId, BackgroundImage = new[] { 9, 8 }, LibraryID = lib })).EnsureSuccessStatusCode();
        // The PUT above named BackgroundID, so it replaced that row's image. Next come two foreign
        // bodies, one naming the existing background and one with no Id aimed at the owner's
        // library. Each is sent to both endpoints, making four calls that must all return false.
        foreach (var foreign in new object[] { new { BackgroundID = bgId, BackgroundImage = new[] { 7 }, Opacity = 0.9 }, new { BackgroundImage = new[] { 7 }, Opacity = 0.9, LibraryID = lib } })
            foreach (var url in new[] { "api/BookKeeping/Background", "api/BookKeeping/BackgroundOpacity" })
                Assert.False(await (await Send(other.Client, HttpMethod.Put, url, foreign)).Content.ReadFromJsonAsync<bool>());
        bg = (await c.GetFromJsonAsync<List<System.Text.Json.JsonElement>>($"api/BookKeeping/Background?libraryID={lib}")).Single();
        // Still one row with the same Id and library. The opacity of 0.4 survived the image
        // replacement.
        Assert.Equal((bgId, 0.4, lib), (bg.GetProperty("id").GetInt32(), bg.GetProperty("opacity").GetDouble(), bg.GetProperty("libraryID").GetGuid()));
        Assert.Equal(new byte[] { 9, 8 }, bg.GetProperty("background").GetBytesFromBase64());
        Assert.Empty(await other.Client.GetFromJsonAsync<List<System.Text.Json.JsonElement>>("api/BookKeeping/Background"));

        // Environment: two colored areas added, one edited, one deleted
        int red, green;
        using (var db = service.Db())
        {
            var colors = new[] { new DirColor { ColorHtml = "#ff0000" }, new DirColor { ColorHtml = "#00ff00" } };
            db.AddRange(colors);
            db.SaveChanges();
            (red, green) = (colors[0].Id, colors[1].Id);
        }
        (await Send(c, HttpMethod.Post, "api/BookKeeping/Environment", new { ColorID = red, Coordinates = "1,1,5,5", LibraryID = lib })).EnsureSuccessStatusCode();
        (await Send(c, HttpMethod.Post, "api/BookKeeping/Environment", new { ColorID = green, Coordinates = "6,6,9,9", LibraryID = lib })).EnsureSuccessStatusCode();
        var envs = await c.GetFromJsonAsync<List<Env>>($"api/BookKeeping/Environment?libraryID={lib}");
        // Areas come back in insertion order, with each colour's HTML value joined in.
        Assert.Equal(new[] { ("#ff0000", "1,1,5,5"), ("#00ff00", "6,6,9,9") }, envs.Select(e => (e.ColorHTML, e.Coordinates)));
        (await Send(c, HttpMethod.Put, "api/BookKeeping/Environment", new { EnvironmentID = envs[0].Id, ColorID = green, Coordinates = "2,2,4,4", LibraryID = lib })).EnsureSuccessStatusCode();
        (await Send(c, HttpMethod.Delete, "api/BookKeeping/Environment", new { EnvironmentID = envs[1].Id, LibraryID = lib })).EnsureSuccessStatusCode();
        // The owner recoloured and moved the first area and deleted the second. Add, edit and
        // delete by the other owner each return false, even with a real area Id and the owner's
        // library in the body.
        foreach (var method in new[] { HttpMethod.Post, HttpMethod.Put, HttpMethod.Delete })
            Assert.False(await (await Send(other.Client, method, "api/BookKeeping/Environment", new { EnvironmentID = envs[0].Id, ColorID = red, Coordinates = "0,0", LibraryID = lib })).Content.ReadFromJsonAsync<bool>());
        envs = await c.GetFromJsonAsync<List<Env>>($"api/BookKeeping/Environment?libraryID={lib}");
        // Exactly one area is left, with the owner's new colour and coordinates, so none of the
        // foreign calls changed it.
        Assert.Equal((green, "#00ff00", "2,2,4,4"), envs.Select(e => (e.ColorID, e.ColorHTML, e.Coordinates)).Single());
        Assert.Empty(await other.Client.GetFromJsonAsync<List<Env>>("api/BookKeeping/Environment"));

        // Station coordinates on the layout
        var stationId = Guid.NewGuid();
        // The station type is saved first so that its generated Id can be set on the station.
        using (var db = service.Db())
        {
            var type = new MonStationType { Name = "Станция СО" };
            db.Add(type);
            db.SaveChanges();
            db.Add(new MonStation { Id = stationId, Name = "Station", StationTypeId = type.Id, LibraryId = lib, DateCreated = DateTime.Now });
            db.SaveChanges();
        }
        (await Send(c, HttpMethod.Put, $"api/BookKeeping/StationCoordinates?stationID={stationId}&coordinates=120,45")).EnsureSuccessStatusCode();
        // The owner's PUT above stored the coordinates from the query string as one text value.
        // The other owner's attempt returns false, and the database read below shows the value
        // unchanged.
        Assert.False(await (await Send(other.Client, HttpMethod.Put, $"api/BookKeeping/StationCoordinates?stationID={stationId}&coordinates=0,0")).Content.ReadFromJsonAsync<bool>());
        using (var db = service.Db())
            Assert.Equal("120,45", db.Set<MonStation>().Single(s => s.Id == stationId).Coordinates);
    }
}
