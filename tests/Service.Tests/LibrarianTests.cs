using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class LibrarianTests(ServiceFixture service)
{
    [Fact]
    public async Task AddEditAndListOwnPatrons()
    {
        var user = await service.NewUser();
        var add = await user.Client.PostAsJsonAsync("api/Patrons", new { Name = "Ivanov Ivan", AbisCode = "A-100", RfidCode = "CARD-1", SerialNumber = "S-2", Email = "ivanov@example.org" });
        var ivanov = await add.Content.ReadFromJsonAsync<int>();
        Assert.True(ivanov > 0);
        var petrov = await (await user.Client.PostAsJsonAsync("api/Patrons", new { Name = "Petrov Petr", AbisCode = "A-200", SerialNumber = "S-1" })).Content.ReadFromJsonAsync<int>();

        var list = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/List?sortID=3&sortDirection=1");
        Assert.Equal(new[] { petrov, ivanov }, list.Select(p => p.GetProperty("id").GetInt32()));
        Assert.Equal("A-100", list[1].GetProperty("abisCode").GetString());
        Assert.Equal("CARD-1", list[1].GetProperty("rfidCode").GetString());
        Assert.Equal("ivanov@example.org", list[1].GetProperty("email").GetString());
        Assert.True(list[1].GetProperty("isHaveCard").GetBoolean());
        Assert.False(list[0].GetProperty("isHaveCard").GetBoolean());

        var page = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/List?searchString=petr&rowsOnPage=10&rowsOffset=0");
        Assert.Equal(petrov, Assert.Single(page).GetProperty("id").GetInt32());
        Assert.Equal(1, page[0].GetProperty("rowsCount").GetInt64());

        var put = await user.Client.PutAsJsonAsync("api/Patrons", new { ID = petrov, Name = "Petrov Pavel", AbisCode = "A-201", SerialNumber = "S-3", Email = "petrov@example.org" });
        Assert.Equal(petrov, await put.Content.ReadFromJsonAsync<int>());
        var edited = (await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/List?searchString=A-201")).Single();
        Assert.Equal("Petrov Pavel", edited.GetProperty("name").GetString());
        Assert.Equal("S-3", edited.GetProperty("serialNumber").GetString());

        // Another owner neither sees nor edits these patrons
        var other = await service.NewUser();
        Assert.Empty(await other.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/List"));
        var foreign = await other.Client.PutAsJsonAsync("api/Patrons", new { ID = petrov, Name = "Hijacked" });
        Assert.Equal(-1, await foreign.Content.ReadFromJsonAsync<int>());
        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().GetAsync("api/Patrons/List")).StatusCode);
    }

    [Fact]
    public async Task CardAndPhotoShowInListAndDashboard()
    {
        var user = await service.NewUser();
        var ids = new List<int>();
        foreach (var name in new[] { "Reader One", "Reader Two", "Reader Three" })
            ids.Add(await (await user.Client.PostAsJsonAsync("api/Patrons", new { Name = name })).Content.ReadFromJsonAsync<int>());

        Assert.True(await (await user.Client.PutAsJsonAsync("api/Patrons/Rfid", new { PatronID = ids[0], RfidCode = "EXTRA-1" })).Content.ReadFromJsonAsync<bool>());
        await user.Client.PutAsJsonAsync("api/Patrons/Rfid", new { PatronID = ids[1], RfidCode = "EXTRA-2" });
        Assert.True(await (await user.Client.PutAsJsonAsync("api/Patrons/Photo", new { PatronID = ids[0], Photo = new byte[] { 1, 2, 3 } })).Content.ReadFromJsonAsync<bool>());
        await user.Client.PutAsJsonAsync("api/Patrons/Photo", new { PatronID = ids[2], Photo = new byte[] { 4, 5 } });

        var list = await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/List?sortID=1");
        Assert.Equal("EXTRA-1", list[0].GetProperty("rfidCode").GetString());
        Assert.Equal(new[] { true, false, true }, list.Select(p => p.GetProperty("isHavePhoto").GetBoolean()));
        Assert.Equal(new[] { true, true, false }, list.Select(p => p.GetProperty("isHaveCard").GetBoolean()));
        var stats = (await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/Dashboard")).Single();
        Assert.Equal((3, 2, 2), (stats.GetProperty("readersCount").GetInt64(), stats.GetProperty("readersWithPhotoCount").GetInt64(),
            stats.GetProperty("readersWithRFIDCardCount").GetInt64()));

        // null removes the card and the photo
        await user.Client.PutAsJsonAsync("api/Patrons/Rfid", new { PatronID = ids[1], RfidCode = (string)null });
        await user.Client.PutAsJsonAsync("api/Patrons/Photo", new { PatronID = ids[2], Photo = (byte[])null });
        stats = (await user.Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/Dashboard")).Single();
        Assert.Equal((3, 1, 1), (stats.GetProperty("readersCount").GetInt64(), stats.GetProperty("readersWithPhotoCount").GetInt64(),
            stats.GetProperty("readersWithRFIDCardCount").GetInt64()));

        var other = (await (await service.NewUser()).Client.GetFromJsonAsync<JsonElement[]>("api/Patrons/Dashboard")).Single();
        Assert.Equal(0, other.GetProperty("readersCount").GetInt64());
    }
}
