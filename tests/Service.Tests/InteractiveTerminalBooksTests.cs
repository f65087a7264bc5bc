/*
 * Integration tests for the station-facing API: book cases and book search, smart-shelf events,
 * ratings, the books cache, special books, vending cells and storage cells. Each test makes its
 * own user, and usually a stranger, through the shared fixture, then creates stations with the
 * base-class helpers NewStation and NewKeeper. Endpoints are called with the station serial
 * number. Rows that no endpoint writes are seeded directly through service.Db() with Save. Results
 * are read either from the JSON answer through IntOf, StringOf and GuidOf, or straight from the
 * database. The stranger's rows and stations check that one library's data does not appear in
 * another's results.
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
/// Station API: books, smart shelf, vending and storage jobs.
/// </summary>
[Collection("Service")]
public class InteractiveTerminalBooksTests(ServiceFixture fixture) : StationApiTests(fixture)
{
    /// <summary>
    /// Seeds a section, one live and one deleted book case, two shelves, a cell holding two books,
    /// an unplaced third book and a stranger's copy of the first. It then checks the case list, the
    /// location search and the full-text search.
    /// </summary>
    [Fact]
    public async Task BookCasesAndBookSearchInBookKeeping()
    {
        var user = await service.NewUser();
        var (sn, _) = await NewStation(user, StationType());
        // The name given to this second station is what the search reports as smartShelfName for
        // the book this station sends.
        var (shelfSn, _) = await NewStation(user, StationType(), "Умная полка");
        var stranger = await service.NewUser();
        int caseId, shelfId, war, adventures;
        Guid cellId;
        using (var db = service.Db())
        {
            LibBook Book(string code, string name, string authors, Guid library) => Save(db, new LibBook { BookCode = code, BookName = name, AuthorsName = authors, LibraryId = library, IsBook = 1 });
            var section = Save(db, new BkBookCaseSection { Name = "Зал 1", LibraryId = user.LibraryId });
            var bookCase = Save(db, new BkBookCase { Name = "Стеллаж А", Coordinates = "1;2", LibraryId = user.LibraryId, BookCaseSectionId = section.Id });
            // A deleted case, which BookCasesGet is expected to leave out.
            Save(db, new BkBookCase { Name = "Списан", LibraryId = user.LibraryId, BookCaseSectionId = section.Id, IsDeleted = true });
            var shelf = Save(db, new BkBookShelf { Name = "Полка 1", BookCaseId = bookCase.Id });
            // This second shelf is why bookShelvesCount comes back as 2.
            Save(db, new BkBookShelf { Name = "Полка 2", BookCaseId = bookCase.Id });
            var cell = Save(db, new BkBookCell { Id = Guid.NewGuid(), Number = 3, BookShelfId = shelf.Id });
            (caseId, shelfId, cellId) = (bookCase.Id, shelf.Id, cell.Id);
            war = Book("B1", "Война и мир", "Толстой Л.Н.", user.LibraryId).Id;
            adventures = Book("B2", "Мир приключений", "Сборник", user.LibraryId).Id;
            // This book is never placed in a cell, and the search below does not return it even
            // though its title contains the search word.
            Book("B3", "Мир без места", "Никто", user.LibraryId);
            // Same code and title in the stranger's library; it must not show up in this user's
            // results.
            var foreign = Book("B1", "Война и мир", "Толстой Л.Н.", stranger.LibraryId);
            // Reuses any existing book state, since the shared database may already hold one, and
            // creates one only if none exists.
            var state = db.Set<BkBookState>().FirstOrDefault() ?? Save(db, new BkBookState { Name = "Возвращена" });
            foreach (var book in new[] { war, adventures })
                Save(db, new BkBook { BookId = book, CellId = cell.Id, StateId = state.Id });
        }
        // The smart shelf reports a book by a code that no library row has yet; the search further
        // down finds it under the shelf's station name.
        await Post("BookShelvesEventAdd", new { SN = shelfSn, BookCode = "B4", BookName = "Анна Каренина", IsOnShelf = 1, TakesCount = 0 });

        var cases = await Get("BookCasesGet", sn);
        // Only the live case comes back, with its two shelves and its coordinates.
        Assert.Equal((caseId, "Стеллаж А", 2, "1;2"), Map(cases, c => (IntOf(c, "bookCaseID"), StringOf(c, "bookCaseName"), IntOf(c, "bookShelvesCount"), StringOf(c, "coordinates"))).Single());

        var found = await Post("BookKeepingSearch", new { SN = sn, SearchString = "мир" });
        // The search word occurs in three local titles and in the stranger's, yet only the two
        // books placed in the cell come back, in the order they were added.
        Assert.Equal(new[] { war, adventures }, Map(found, b => IntOf(b, "bookID")));
        // The first hit carries its full location: cell id and number, shelf id and name, case
        // name and section name.
        Assert.Equal((cellId, 3, shelfId, "Полка 1", "Стеллаж А", "Зал 1"), (GuidOf(found[0], "bookCellID"), IntOf(found[0], "bookCellNumber"), IntOf(found[0], "bookShelfID"), StringOf(found[0], "bookShelfName"), StringOf(found[0], "bookCaseName"), StringOf(found[0], "bookCaseSectionName")));
        var onShelf = (await Post("BookKeepingSearch", new { SN = sn, SearchString = "Каренина" })).EnumerateArray().Single();
        Assert.Equal(("Анна Каренина", "Умная полка"), (StringOf(onShelf, "bookName"), StringOf(onShelf, "smartShelfName")));

        var fullText = await Post("BookFullTextSearch", new { SN = sn, SearchString = "миром" });
        // The search uses a word form that appears verbatim in neither title, yet both placed
        // books are expected. Sorting both sides makes the check ignore result order.
        Assert.Equal(new[] { war, adventures }.Order(), Map(fullText, b => IntOf(b, "bookID")).Order());
        Assert.All(fullText.EnumerateArray(), b => Assert.True(IntOf(b, "rankValue") > 0));
        // Rank acts as a threshold: with 1001, no row qualifies and the answer is an empty array.
        Assert.Equal(0, (await Post("BookFullTextSearch", new { SN = sn, SearchString = "миром", Rank = 1001 })).GetArrayLength());
    }

    [Fact]
    public async Task SmartShelfTracksBooksOnAndOffTheShelf()
    {
        var user = await service.NewUser();
        var (sn, id) = await NewStation(user, StationType(), "Умная полка");
        await Post("BookShelvesEventAdd", new { SN = sn, BookCode = "S1", BookName = "Первая", IsOnShelf = 1, TakesCount = 0 });
        await Post("BookShelvesEventAdd", new { SN = sn, BookCode = "S2", BookName = "Вторая", IsOnShelf = 1, TakesCount = 0 });
        // This event carries no name, so S1 keeps the name from its first event; it marks the book
        // off the shelf with 3 takes.
        await Post("BookShelvesEventAdd", new { SN = sn, BookCode = "S1", IsOnShelf = 0, TakesCount = 3 });

        (string, bool?, int)[] Stats()
        {
            using var db = service.Db();
            // Joins the shelf statistics to books by BookId and sorts by code. The tuple is built
            // after AsEnumerable, in memory.
            return db.Set<MonBookShelvesStat>().Where(x => x.StationId == id).Join(db.Set<LibBook>(), x => x.BookId, b => b.Id, (x, b) => new { b.BookCode, b.BookName, x.IsOnline, x.CountTakes })
                .OrderBy(x => x.BookCode).AsEnumerable().Select(x => (x.BookCode + " " + x.BookName, x.IsOnline, x.CountTakes)).ToArray();
        }
        // S1 is offline with 3 takes, and S2 is still online with none.
        Assert.Equal(new[] { ("S1 Первая", (bool?)false, 3), ("S2 Вторая", true, 0) }, Stats());

        Assert.True((await Get("SmartShelfAllBooksOfflineSet", sn)).GetBoolean());
        Assert.True((await Get("SmartShelfCountTakesReset", sn)).GetBoolean());
        // Setting all books offline and resetting takes both return true, leaving S1 and S2
        // offline with 0 takes.
        Assert.Equal(new[] { ("S1 Первая", (bool?)false, 0), ("S2 Вторая", false, 0) }, Stats());
    }

    [Fact]
    public async Task BookRatingsCacheAndSpecialBooks()
    {
        var user = await service.NewUser();
        var (sn, _) = await NewStation(user, StationType());
        var stranger = await service.NewUser();
        var (strangerSn, _) = await NewStation(stranger, StationType());

        // The first rating creates book R1 and the readers from the codes sent; the second rating
        // carries no BookName.
        await Post("BookUserRatingAdd", new { SN = sn, BookCode = "R1", BookName = "Оцениваемая", UserCode = "CARD1", UserName = "Петров", Rate = 5, VolumeComplete = 100 });
        await Post("BookUserRatingAdd", new { SN = sn, BookCode = "R1", UserCode = "CARD2", UserName = "Сидоров", Rate = 4, VolumeComplete = 50 });
        // A rating from the stranger's station. If it counted, the mean would be (5 + 4 + 1) / 3
        // instead of 4.5.
        await Post("BookUserRatingAdd", new { SN = strangerSn, BookCode = "R1", UserCode = "CARD9", Rate = 1 });

        // BookRateGet averages 5 and 4 to 4.5; BookRate2Get gives the same value as a decimal,
        // with a count of 2.
        Assert.Equal(4.5, (await Post("BookRateGet", new { SN = sn, BookCode = "R1" }))[0].GetProperty("bookRate").GetDouble());
        var rate2 = (await Post("BookRate2Get", new { SN = sn, BookCode = "R1" }))[0];
        Assert.Equal((4.5m, 2), (rate2.GetProperty("bookRate").GetDecimal(), IntOf(rate2, "bookRateCount")));
        var none = (await Post("BookRate2Get", new { SN = sn, BookCode = "nothing" }))[0];
        // An unknown code still yields one row, with a null rate and a count of 0.
        Assert.Equal((JsonValueKind.Null, 0), (none.GetProperty("bookRate").ValueKind, IntOf(none, "bookRateCount")));
        using (var db = service.Db()) // the book and the patrons were made from the codes
            Assert.Equal(new[] { "Петров", "Сидоров" }, db.Set<RdrReader>().Where(r => r.OwnerId == user.OwnerId).OrderBy(r => r.RfidCode).Select(r => r.Name));

        await Post("BooksCacheAddUpdate", new { SN = sn, BookCode = "C1" });
        await Post("BooksCacheAddUpdate", new { SN = sn, BookCode = "C2" });
        // C1 is marked checked directly in the database, to see what posting it again does.
        using (var db = service.Db())
            db.Set<BkBooksCache>().Where(c => c.LibraryId == user.LibraryId && c.BookCode == "C1").ExecuteUpdate(c => c.SetProperty(x => x.IsChecked, true));
        await Post("BooksCacheAddUpdate", new { SN = sn, BookCode = "C1" });
        // Posting C1 again clears IsChecked and adds no second row, leaving exactly two rows, both
        // unchecked.
        using (var db = service.Db())
            Assert.Equal(new[] { ("C1", false), ("C2", false) }, db.Set<BkBooksCache>().Where(c => c.LibraryId == user.LibraryId).OrderBy(c => c.BookCode).AsEnumerable().Select(c => (c.BookCode, c.IsChecked)));

        using (var db = service.Db())
        {
            var special = Save(db, new LibBook { BookCode = "SP1", BookName = "Новинка", AuthorsName = "Автор", Description = "Советуем", IsSpecial = true, IsBook = 1, LibraryId = user.LibraryId });
            Save(db, new LibBooksCover { BookId = special.Id, Cover = new byte[] { 1, 2 } });
            // A special book of the stranger's library, which SpecialBooksGet for this station
            // leaves out.
            Save(db, new LibBook { BookCode = "SP2", BookName = "Чужая новинка", IsSpecial = true, IsBook = 1, LibraryId = stranger.LibraryId });
        }
        var only = await One("SpecialBooksGet", sn);
        Assert.Equal(("SP1", "Новинка", "Автор", "Советуем"), (StringOf(only, "bookCode"), StringOf(only, "bookName"), StringOf(only, "authorsName"), StringOf(only, "description")));
        // The cover arrives as base64 in JSON and decodes to the stored bytes.
        Assert.Equal(new byte[] { 1, 2 }, only.GetProperty("cover").GetBytesFromBase64());
    }

    [Fact]
    public async Task VendingPutsTakesAndCancelsBooks()
    {
        var user = await service.NewUser();
        // cellShift 20 is why visualCellNo comes back as the cell number plus 20: cell 1 shows 21
        // and cell 2 shows 22.
        var (sn, id) = await NewKeeper(user, "Мини-библиотека", cellShift: 20);
        var stranger = await service.NewUser();
        int master, foreignMaster;
        using (var db = service.Db())
        {
            master = Save(db, new SkMastersRfid { Rfid = "M1", LastName = "Мастер", OwnerId = user.OwnerId }).Id;
            // A master of another owner, whose put is refused below.
            foreignMaster = Save(db, new SkMastersRfid { Rfid = "M9", OwnerId = stranger.OwnerId }).Id;
        }

        var first = await Int("VendingPutBook", new { SN = sn, CellNo = 1, BookCode = "V1", BookName = "Первая", MasterID = master });
        var second = await Int("VendingPutBook", new { SN = sn, CellNo = 2, BookCode = "V2", BookName = "Вторая", MasterID = master });
        // Each put returns a new positive id, and the later put gets the larger one.
        Assert.True(first > 0 && second > first);
        // -2 when the cell already holds a book; -1 for a master of another owner or for an
        // unknown serial number.
        Assert.Equal(-2, await Int("VendingPutBook", new { SN = sn, CellNo = 1, BookCode = "V3", MasterID = master }));
        Assert.Equal(-1, await Int("VendingPutBook", new { SN = sn, CellNo = 3, BookCode = "V3", MasterID = foreignMaster }));
        Assert.Equal(-1, await Int("VendingPutBook", new { SN = "unknown", CellNo = 3, BookCode = "V3", MasterID = master }));

        var books = await Get("VendingBooksGet", sn);
        Assert.Equal(new[] { (first, 1, 21, "V1", "Первая"), (second, 2, 22, "V2", "Вторая") }, Map(books, b => (IntOf(b, "id"), IntOf(b, "cellNumber"), IntOf(b, "visualCellNo"), StringOf(b, "bookCode"), StringOf(b, "bookName"))));
        Assert.Equal((id, master), (GuidOf(books[0], "vendingStationID"), IntOf(books[0], "masterID")));

        await Post("VendingTakeBook", new { SN = sn, RecID = first, UserCode = "CARD1" });
        // Taking the first book removes it from the list of books waiting in cells.
        Assert.Equal(new[] { second }, Map(await Get("VendingBooksGet", sn), b => IntOf(b, "id")));
        await Post("VendingCancel", new { SN = sn, RecID = second, MasterID = master });
        Assert.Equal(0, (await Get("VendingBooksGet", sn)).GetArrayLength());
        // One row is left for this station: the taken book, with the user code and DateOut set. No
        // row for the cancelled book remains here, or Single would throw.
        using (var db = service.Db())
            Assert.Equal((first, "CARD1", true), db.Set<SkVendingBook>().Where(v => v.VendingStationId == id).AsEnumerable().Select(v => (v.Id, v.UserCode, v.DateOut != null)).Single());
    }

    [Fact]
    public async Task StorageCellsArePutPickedUpAndListedPerStationAndLibrary()
    {
        var user = await service.NewUser();
        // Two keepers for the user and one for the stranger; each numbers its cells on its own.
        var (sn, id) = await NewKeeper(user, "Камера А");
        var (snB, idB) = await NewKeeper(user, "Камера Б");
        var stranger = await service.NewUser();
        var (strangerSn, _) = await NewKeeper(stranger);
        var opened = new DateTime(2025, 3, 1, 10, 0, 0);

        // Only the first put passes DateOpen; that value is read back below.
        var a1 = await Int("StoragePutThings", new { SN = sn, CellNo = 1, ReaderRFID = "CARD1", ReaderFIO = "Петров", DateOpen = opened });
        var a2 = await Int("StoragePutThings", new { SN = sn, CellNo = 2, ReaderRFID = "CARD2", ReaderFIO = "Сидоров" });
        var b1 = await Int("StoragePutThings", new { SN = snB, CellNo = 1, ReaderRFID = "CARD3" });
        await Post("StoragePutThings", new { SN = strangerSn, CellNo = 1, ReaderRFID = "CARD9" });
        // -2 for a cell already in use at the same station and -1 for an unknown serial number. b1
        // took cell 1 at keeper B without conflict, so occupancy is per station.
        Assert.Equal(-2, await Int("StoragePutThings", new { SN = sn, CellNo = 1, ReaderRFID = "CARD4" }));
        Assert.Equal(-1, await Int("StoragePutThings", new { SN = "unknown", CellNo = 1, ReaderRFID = "CARD4" }));

        // Per station: only a1 and a2 of keeper A come back.
        var cells = await Get("StorageOccupiedCellsGet", sn);
        Assert.Equal(new[] { (a1, 1, "CARD1", "Петров"), (a2, 2, "CARD2", "Сидоров") }, Map(cells, c => (IntOf(c, "id"), IntOf(c, "cellNo"), StringOf(c, "readerRFID"), StringOf(c, "readerFIO"))));
        Assert.Equal(opened, cells[0].GetProperty("dateOpen").GetDateTime());

        // Asked through keeper B, the library list holds all three of the user's cells across both
        // keepers and none of the stranger's.
        var library = await Get("StorageOccupiedCellsByLibraryGet", snB);
        Assert.Equal(new[] { (a1, id, "Камера А"), (a2, id, "Камера А"), (b1, idB, "Камера Б") }, Map(library, c => (IntOf(c, "id"), GuidOf(c, "safeKeeperId"), StringOf(c, "safeKeeperName"))));

        await Post("StoragePickupThings", new { SN = sn, RecID = a1, DateClose = opened.AddHours(2) });
        // The stranger's station tries to pick up a2, and a2 stays occupied.
        await Post("StoragePickupThings", new { SN = strangerSn, RecID = a2 });
        Assert.Equal(new[] { a2 }, Map(await Get("StorageOccupiedCellsGet", sn), c => IntOf(c, "id")));
        // DateClose is stored as it was sent.
        using (var db = service.Db())
            Assert.Equal(opened.AddHours(2), db.Set<SkStorageCell>().Single(c => c.Id == a1).DateClose);
    }

}
