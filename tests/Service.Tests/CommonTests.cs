/*
 * Checks three common endpoints through the shared service fixture: the liveness call without a
 * token, the owner-scoped library list, and the module license read from the owner's stored
 * version. Most checks sign in through NewUser. The license check with set bits builds its own
 * owner, login and role rows in the database, then signs in through api/Login to get a bearer
 * token.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Service.Controllers.Web.Base.Models;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class CommonTests(ServiceFixture service)
{
    [Fact]
    public async Task ServerIsAliveWithoutToken()
    {
        // The client from CreateClient carries no Authorization header, so a true answer shows the
        // endpoint serves anonymous callers.
        Assert.True(await service.CreateClient().GetFromJsonAsync<bool>("api/Common/IsServerAlive"));
    }

    [Fact]
    public async Task LibrariesAreTheOwnersOnly()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        using (var db = service.Db())
        {
            // The extra library is written straight to the database under the user's owner, so the
            // cabinet list must pick it up from the owner link alone.
            db.LibLibraries.Add(new LibLibrary { Id = Guid.NewGuid(), Name = "Детская", Fullname = "Детская библиотека №2", Address = "пр. Мира, 5", OwnerId = user.OwnerId, DateCreated = DateTime.Now, TagServiceCount = 3 });
            db.SaveChanges();
        }

        var libraries = await user.Client.GetFromJsonAsync<List<WebLibrariesGet_Result>>("api/Common/Libraries");
        // Two is the library NewUser created, named Library per the next assert, plus the one
        // added above. The second user's library must not appear.
        Assert.Equal(2, libraries.Count);
        Assert.Contains(libraries, x => x.ID == user.LibraryId && x.Name == "Library");
        Assert.Contains(libraries, x => x.Name == "Детская" && x.Fullname == "Детская библиотека №2" && x.Address == "пр. Мира, 5" && x.TagServiceCount == 3);
        Assert.DoesNotContain(libraries, x => x.ID == other.LibraryId);
    }

    [Fact]
    public async Task LicenseIsTheOwnersStoredVersion()
    {
        // a new owner has version 0: every module is off
        var user = await service.NewUser();
        var none = await user.Client.GetFromJsonAsync<JsonElement>("api/Common/License");
        Assert.All(none.EnumerateObject(), x => Assert.False(x.Value.GetBoolean()));

        // an owner stored with bits 1 (gates) and 9 (face detection)
        var client = await SignInNewOwner(version: (1 << 1) | (1 << 9));
        // Worked value: (1 << 1) | (1 << 9) = 2 + 512 = 514 is stored as Version. Only the two
        // flags for those bits are expected true, and every other module flag false.
        var modules = await client.GetFromJsonAsync<ModulesAccessDTO>("api/Common/License");
        Assert.True(modules.IsGatesEnabled && modules.IsFaceDetectEnabled);
        Assert.False(modules.IsReadersEnabled || modules.IsMonitoringEnabled || modules.IsSafeKeeperEnabled || modules.IsLibrarianEnabled
            || modules.IsDesktopReadersEnabled || modules.IsStationsEnabled || modules.IsACSEnabled || modules.IsSmartShelvesEnabled
            || modules.IsBookKeepingEnabled || modules.IsPersonalActivityEnabled || modules.IsReportsEnabled || modules.IsVendingsEnabled
            || modules.IsSmartAssistantEnabled);
    }

    async Task<HttpClient> SignInNewOwner(int version)
    {
        using var db = service.Db();
        // The owner points at a new Internal row through InternalId, so both rows go into the same
        // SaveChanges.
        var internalRow = new Service.Models.AppDbContext.Internal { Id = Guid.NewGuid(), DateCreated = DateTime.Now };
        var owner = new Owner { Id = Guid.NewGuid(), Name = "Licensed", DateCreated = DateTime.Now, InternalId = internalRow.Id, Version = version };
        var (passMd5, salt) = UserService.GetPassAndSalt("secret");
        // The random 12-hex-character suffix keeps the login unique among tests sharing the
        // fixture database. The password is stored only as the hash and salt from GetPassAndSalt,
        // and the login expires a year ahead.
        var login = new AuthLogin { Login = "lic" + Guid.NewGuid().ToString("N")[..12], PassMd5 = passMd5, PassSalt = salt, OwnerId = owner.Id, DateCreated = DateTime.Now, Expired = DateTime.Now.AddYears(1) };
        db.AddRange(internalRow, owner, login);
        db.SaveChanges();
        // The administrator role row refers to login.Id, so it is added in a second save, after
        // the login row is stored.
        db.AuthLoginRoles.Add(new AuthLoginRole { LoginId = login.Id, RoleTypeId = (int)Role.Администратор, DateCreated = DateTime.Now });
        db.SaveChanges();

        var client = service.CreateClient();
        // Signs in with the plain password. The accessToken from the response becomes the bearer
        // token for every later request of this client.
        var pack = await (await client.PostAsJsonAsync("api/Login", new { Login = login.Login, Pass = "secret", IsRememberMe = false })).Content.ReadFromJsonAsync<JsonElement>();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", pack.GetProperty("accessToken").GetString());
        return client;
    }
}
