using System.Net.Http.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class RfidCoreTests(ServiceFixture service)
{
    [Fact]
    public async Task AcsPassLandsOnTheReadersAntenna()
    {
        var user = await service.NewUser();
        AcsReader reader;
        AcsReaderAntenna antenna;
        using (var db = service.Db())
        {
            var entrance = new AcsEntrance { Name = "Main", LibraryId = user.LibraryId };
            var direction = new AcsDirectionType { Name = "In" };
            var readerType = new AcsReadersType { Name = "Two ports", PortsCount = 2 };
            db.AddRange(entrance, direction, readerType);
            db.SaveChanges();
            var zone = new AcsZone { Name = "Hall", EntranceId = entrance.Id, DirectionTypeId = direction.Id };
            reader = new AcsReader { Name = "Turnstile", ReaderTypeId = readerType.Id };
            db.AddRange(zone, reader);
            db.SaveChanges();
            antenna = new AcsReaderAntenna { Name = "Port 2", ReaderPortNumber = 2, ZoneId = zone.Id, ReaderId = reader.Id };
            db.Add(antenna);
            db.SaveChanges();
        }
        var core = service.CreateClient();
        var code = "ACS-" + Guid.NewGuid().ToString("N")[..8];

        Assert.True(await (await core.PostAsJsonAsync("api.svc/core/ACSEventAdd", new { ReaderID = reader.Id.ToString(), ReaderPort = 2, RfidCode = code, ClientName = "Ivanov" })).Content.ReadFromJsonAsync<bool>());
        await core.PostAsJsonAsync("api.svc/core/ACSEventAdd", new { ReaderID = reader.Id.ToString(), ReaderPort = 5, RfidCode = code, ClientName = "Ivanov" });

        using (var db = service.Db())
        {
            var events = db.Set<AcsEventsHistory>().Where(e => e.RfidCode == code).OrderBy(e => e.Id).ToList();
            Assert.Equal(new int?[] { antenna.Id, null }, events.Select(e => e.AntennaId));
            Assert.All(events, e => Assert.Equal("Ivanov", e.ClientName));
            Assert.True((DateTime.Now - events[0].EventDate).Duration() < TimeSpan.FromMinutes(1));
        }
    }

    [Fact]
    public async Task GateAliveShowsInTheCabinet()
    {
        var user = await service.NewUser();
        var gate = GatesTests.NewGate(service, user.LibraryId);
        var core = service.CreateClient();

        Assert.True(await (await core.PostAsJsonAsync("api.svc/core/GateIsAliveSet", new { GateID = gate, IsAlive = true })).Content.ReadFromJsonAsync<bool>());
        var gates = await user.Client.GetFromJsonAsync<System.Text.Json.JsonElement[]>("api/Gates/List");
        Assert.Equal(1, Assert.Single(gates).GetProperty("isOnline").GetInt32());

        await core.PostAsJsonAsync("api.svc/core/GateIsAliveSet", new { GateID = gate, IsAlive = false });
        gates = await user.Client.GetFromJsonAsync<System.Text.Json.JsonElement[]>("api/Gates/List");
        Assert.Equal(0, Assert.Single(gates).GetProperty("isOnline").GetInt32());
    }

    [Fact]
    public async Task BookIsCheckedOutOnceAReaderTookIt()
    {
        var user = await service.NewUser();
        var suffix = Guid.NewGuid().ToString("N")[..8];
        using (var db = service.Db())
        {
            var type = new SkSafekeeperType { Name = "Vending" };
            var master = new SkMastersRfid { Rfid = "M-" + suffix, OwnerId = user.OwnerId, DateCreated = DateTime.Now };
            db.AddRange(type, master);
            db.SaveChanges();
            var vending = new SkSafekeeper { Id = Guid.NewGuid(), CellsCount = 4, SafeKeeperTypeId = type.Id, DateCreated = DateTime.Now };
            db.Add(vending);
            db.Add(new LibBook { BookCode = "SHELF-" + suffix, BookName = "On the shelf", IsBook = 1, LibraryId = user.LibraryId, DateCreated = DateTime.Now });
            db.AddRange(new SkVendingBook { VendingStationId = vending.Id, CellNumber = 1, BookCode = "TAKEN-" + suffix, MasterId = master.Id, UserCode = "R-1", DateIn = DateTime.Now.AddHours(-2), DateOut = DateTime.Now.AddHours(-1) },
                        new SkVendingBook { VendingStationId = vending.Id, CellNumber = 2, BookCode = "WAITING-" + suffix, MasterId = master.Id, DateIn = DateTime.Now.AddHours(-2) });
            db.SaveChanges();
        }
        var core = service.CreateClient();
        async Task<bool> IsCheckout(string code) =>
            await (await core.PostAsJsonAsync("api.svc/core/IsBookCheckoutGet", new { BookCode = code + suffix })).Content.ReadFromJsonAsync<bool>();

        Assert.True(await IsCheckout("TAKEN-"));
        Assert.False(await IsCheckout("WAITING-"));
        Assert.False(await IsCheckout("SHELF-"));
        Assert.False(await IsCheckout("UNKNOWN-")); // not found: the controller answers false
    }

    [Fact]
    public async Task SmartShelfBooksGoOffline()
    {
        var user = await service.NewUser();
        var sn = "SS-" + Guid.NewGuid().ToString("N")[..8];
        Guid shelf, other;
        using (var db = service.Db())
        {
            var type = new MonStationType { Name = "Smart shelf" };
            db.Add(type);
            var books = Enumerable.Range(1, 3).Select(i => new LibBook { BookCode = $"{sn}-{i}", IsBook = 1, LibraryId = user.LibraryId, DateCreated = DateTime.Now }).ToArray();
            db.AddRange(books);
            db.SaveChanges();
            shelf = Guid.NewGuid();
            other = Guid.NewGuid();
            db.AddRange(new MonStation { Id = shelf, Name = "Shelf", Sn = sn, StationTypeId = type.Id, LibraryId = user.LibraryId, DateCreated = DateTime.Now },
                        new MonStation { Id = other, Name = "Other shelf", Sn = sn + "-2", StationTypeId = type.Id, LibraryId = user.LibraryId, DateCreated = DateTime.Now });
            db.SaveChanges();
            db.AddRange(new MonBookShelvesStat { StationId = shelf, BookId = books[0].Id, IsOnline = true, DateCreated = DateTime.Now },
                        new MonBookShelvesStat { StationId = shelf, BookId = books[1].Id, IsOnline = true, DateCreated = DateTime.Now },
                        new MonBookShelvesStat { StationId = other, BookId = books[2].Id, IsOnline = true, DateCreated = DateTime.Now });
            db.SaveChanges();
        }

        Assert.True(await (await service.CreateClient().PostAsJsonAsync("api.svc/core/SetBooksOfline", new { SN = sn })).Content.ReadFromJsonAsync<bool>());

        using (var db = service.Db())
        {
            Assert.All(db.Set<MonBookShelvesStat>().Where(s => s.StationId == shelf).ToList(), s => Assert.False(s.IsOnline));
            Assert.True(db.Set<MonBookShelvesStat>().Single(s => s.StationId == other).IsOnline);
        }
    }
}
