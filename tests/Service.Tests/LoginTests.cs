/*
 * Drives the login API over HTTP against the service fixture: sign-in, refresh and log-out,
 * account info and module access, password change, accounts within an owner, signing in as another
 * user and the time-zone handshake. Each test starts from fresh accounts made by service.NewUser,
 * whose Client already carries a bearer token and whose Pack holds the sign-in response, so tests
 * do not rely on one another's rows. The static helpers turn a token pack into an authorized
 * client and build requests HttpClient has no shortcut for. A few tests read or change rows
 * directly through service.Db().
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

/// <summary>
/// Runs in the xUnit "Service" collection, so it is not run in parallel with other classes of that
/// collection, and receives ServiceFixture through the primary constructor.
/// </summary>
[Collection("Service")]
public class LoginTests(ServiceFixture service)
{
    /// <summary>
    /// Returns the raw response rather than the token pack, so callers can assert on the status
    /// code; IsRememberMe is fixed to false.
    /// </summary>
    static async Task<HttpResponseMessage> SignIn(HttpClient client, string login, string pass) =>
        await client.PostAsJsonAsync("api/Login", new { Login = login, Pass = pass, IsRememberMe = false });

    /// <summary>
    /// Builds a new client instead of changing an existing one, so a test can hold clients for
    /// several identities at once; GetProperty throws if the pack has no accessToken, failing the
    /// test here.
    /// </summary>
    static HttpClient WithToken(ServiceFixture service, JsonElement pack)
    {
        var client = service.CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", pack.GetProperty("accessToken").GetString());
        return client;
    }

    /// <summary>
    /// HttpClient has no JSON shortcut for DELETE, so the body is attached to a hand-built request
    /// that callers send with SendAsync.
    /// </summary>
    static HttpRequestMessage Delete(object body) => new(HttpMethod.Delete, "api/Login/Info") { Content = JsonContent.Create(body) };

    [Fact]
    public async Task SignInGivesTokenAndWrongPasswordIs401()
    {
        var user = await service.NewUser();
        Assert.False(string.IsNullOrEmpty(user.Pack.GetProperty("accessToken").GetString()));

        var wrong = await service.CreateClient().PostAsJsonAsync("api/Login", new { Login = user.Login, Pass = "wrong", IsRememberMe = false });
        Assert.Equal(HttpStatusCode.Unauthorized, wrong.StatusCode);
    }

    [Fact]
    public async Task RefreshGivesNewPairAndLogOutEndsIt()
    {
        var user = await service.NewUser();
        var anonymous = service.CreateClient();
        // The refresh token is a GUID and is posted to Refresh as a bare JSON value, from a client
        // with no bearer header.
        var oldRefresh = user.Pack.GetProperty("refreshToken").GetGuid();

        var refreshed = await (await anonymous.PostAsJsonAsync("api/Login/Refresh", oldRefresh)).Content.ReadFromJsonAsync<JsonElement>();
        var newRefresh = refreshed.GetProperty("refreshToken").GetGuid();
        // Refresh must rotate the token: the new one differs, and the access token returned with
        // it still identifies the same login.
        Assert.NotEqual(oldRefresh, newRefresh);
        Assert.True(refreshed.GetProperty("refreshExpiresInSeconds").GetInt64() > 0);
        var info = await WithToken(service, refreshed).GetFromJsonAsync<List<WebLoginInfoGet_Result>>("api/Login/Info");
        Assert.Equal(user.LoginId, info.Single().ID);

        // the used token and an unknown one give nothing
        Assert.Equal(0, (await (await anonymous.PostAsJsonAsync("api/Login/Refresh", oldRefresh)).Content.ReadAsStringAsync()).Length);
        // An unknown GUID gives 400 with an empty body, while the already used token above is only
        // required to give an empty body.
        var unknown = await anonymous.PostAsJsonAsync("api/Login/Refresh", Guid.NewGuid());
        Assert.Equal((HttpStatusCode.BadRequest, 0), (unknown.StatusCode, (await unknown.Content.ReadAsStringAsync()).Length));

        // LogOut takes the current refresh token and answers 1; afterwards that token no longer
        // refreshes either.
        Assert.Equal(1, await (await user.Client.PostAsJsonAsync("api/Login/LogOut", newRefresh)).Content.ReadFromJsonAsync<int>());
        Assert.Equal(0, (await (await anonymous.PostAsJsonAsync("api/Login/Refresh", newRefresh)).Content.ReadAsStringAsync()).Length);
    }

    [Fact]
    public async Task InfoAndModulesAccessComeFromTheLoginRows()
    {
        var user = await service.NewUser();
        // Owner name and address are set straight in the database, so the check below proves Info
        // reads them from the owner row.
        using (var db = service.Db())
        {
            var owner = db.Owners.Single(x => x.Id == user.OwnerId);
            owner.Name = "Городская библиотека";
            owner.Address = "ул. Ленина, 1";
            db.SaveChanges();
        }

        var info = (await user.Client.GetFromJsonAsync<List<WebLoginInfoGet_Result>>("api/Login/Info")).Single();
        Assert.Equal((user.LoginId, user.Login, user.OwnerId), (info.ID.Value, info.Login, info.OwnerID.Value));
        Assert.Equal(("Городская библиотека", "ул. Ленина, 1", 0), (info.OwnerName, info.OwnerAddress, info.Version.Value));
        // A user made by NewUser without a role argument comes back with role 1.
        Assert.Equal((1, "Администратор"), (info.RoleId.Value, info.RoleName));

        // no access rows yet: every module is closed
        var access = await user.Client.GetFromJsonAsync<List<WebLoginAccessGet_Result>>("api/Login/ModulesAccess");
        // All 14 modules are listed even with no access rows, and every one reports IsAllowed
        // false.
        Assert.Equal(14, access.Count);
        Assert.All(access, x => Assert.False(x.IsAllowed));
    }

    [Fact]
    public async Task ChangePassReplacesThePassword()
    {
        var user = await service.NewUser();
        // The new password is posted as a bare JSON string and the call answers 1; the checks
        // below show that the old password, secret, stops working.
        Assert.Equal(1, await (await user.Client.PostAsJsonAsync("api/Login/ChangePass", "n3w-Pass")).Content.ReadFromJsonAsync<int>());

        Assert.Equal(HttpStatusCode.OK, (await SignIn(service.CreateClient(), user.Login, "n3w-Pass")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await SignIn(service.CreateClient(), user.Login, "secret")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().PostAsJsonAsync("api/Login/ChangePass", "x")).StatusCode);
    }

    [Fact]
    public async Task AccountsOfTheOwnerAreAddedEditedAndDeleted()
    {
        var admin = await service.NewUser();
        // Eight hex characters of a new GUID keep the login unique among the accounts other tests
        // create.
        var login = "clerk" + Guid.NewGuid().ToString("N")[..8];
        var id = await (await admin.Client.PostAsJsonAsync("api/Login/Info",
            new { Login = login, Password = "Pa$s1", RoleTypeID = 2, FirstName = "Анна", LastName = "Иванова" })).Content.ReadFromJsonAsync<int>();
        // Creation answers the new login id, which must be greater than the admin's own id made
        // earlier.
        Assert.True(id > admin.LoginId);
        // A second create with the same login answers -2 instead of an HTTP error.
        Assert.Equal(-2, await (await admin.Client.PostAsJsonAsync("api/Login/Info", new { Login = login, Password = "x", RoleTypeID = 2 })).Content.ReadFromJsonAsync<int>());

        // a login typed with capitals is stored the way sign-in compares it
        var mixed = "Kassir" + Guid.NewGuid().ToString("N")[..8];
        await admin.Client.PostAsJsonAsync("api/Login/Info", new { Login = mixed, Password = "Pa$s1", RoleTypeID = 2 });
        Assert.Equal(HttpStatusCode.OK, (await SignIn(service.CreateClient(), mixed, "Pa$s1")).StatusCode);

        // the new account signs in with its password and has its role
        var pack = await (await SignIn(service.CreateClient(), login, "Pa$s1")).Content.ReadFromJsonAsync<JsonElement>();
        var clerk = WithToken(service, pack);
        var info = (await clerk.GetFromJsonAsync<List<WebLoginInfoGet_Result>>("api/Login/Info")).Single();
        Assert.Equal((id, admin.OwnerId, 2, "Анна", "Администратор", "Иванова"),
            (info.ID.Value, info.OwnerID.Value, info.RoleId.Value, info.FirstName, info.SecondName, info.LastName));

        // Edits find the account by Login, not by id, and answer its id; the role moves from 2 to
        // 1.
        Assert.Equal(id, await (await admin.Client.PutAsJsonAsync("api/Login/Info", new { Login = login, RoleTypeID = 1, FirstName = "Мария", SecondName = "Петровна", LastName = "Сидорова" })).Content.ReadFromJsonAsync<int>());
        info = (await clerk.GetFromJsonAsync<List<WebLoginInfoGet_Result>>("api/Login/Info")).Single();
        Assert.Equal((1, "Мария", "Петровна", "Сидорова"), (info.RoleId.Value, info.FirstName, info.SecondName, info.LastName));
        Assert.Equal(-1, await (await admin.Client.PutAsJsonAsync("api/Login/Info", new { Login = "nobody" + id, RoleTypeID = 1 })).Content.ReadFromJsonAsync<int>());

        // another owner does not reach this account
        var stranger = await service.NewUser();
        // For another owner's account, both edit and delete answer -1, the same as for a login
        // that does not exist.
        Assert.Equal(-1, await (await stranger.Client.PutAsJsonAsync("api/Login/Info", new { Login = login, RoleTypeID = 2 })).Content.ReadFromJsonAsync<int>());
        Assert.Equal(-1, await (await stranger.Client.SendAsync(Delete(new { Login = login }))).Content.ReadFromJsonAsync<int>());

        // Delete answers the id, and the row stays in AuthLogins with IsDeleted set rather than
        // being removed.
        Assert.Equal(id, await (await admin.Client.SendAsync(Delete(new { Login = login }))).Content.ReadFromJsonAsync<int>());
        using var db = service.Db();
        Assert.True(db.AuthLogins.Single(x => x.Id == id).IsDeleted);
    }

    [Fact]
    public async Task OnlySaSignsInAsAnotherUser()
    {
        var sa = await service.NewUser(role: (int)Role.SA);
        var target = await service.NewUser();

        // LoginAsById takes the id in the query string with an empty POST body and answers a token
        // pack shaped like sign-in, so WithToken can use it.
        var byId = await (await sa.Client.PostAsync($"api/Login/LoginAsById?loginID={target.LoginId}", null)).Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal(target.Login, (await WithToken(service, byId).GetFromJsonAsync<List<WebLoginInfoGet_Result>>("api/Login/Info")).Single().Login);
        // Upper-casing the login checks that LoginAsByLogin matches logins regardless of case.
        var byLogin = await (await sa.Client.PostAsync($"api/Login/LoginAsByLogin?login={target.Login.ToUpper()}", null)).Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal(target.LoginId, (await WithToken(service, byLogin).GetFromJsonAsync<List<WebLoginInfoGet_Result>>("api/Login/Info")).Single().ID);

        Assert.Equal(HttpStatusCode.BadRequest, (await sa.Client.PostAsync("api/Login/LoginAsById?loginID=-5", null)).StatusCode);
        // A signed-in user who is not SA gets 403, not 401, for both variants.
        Assert.Equal(HttpStatusCode.Forbidden, (await target.Client.PostAsync($"api/Login/LoginAsById?loginID={sa.LoginId}", null)).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await target.Client.PostAsync($"api/Login/LoginAsByLogin?login={sa.Login}", null)).StatusCode);
    }

    [Fact]
    public async Task TimeZoneHandshakeStoresClientOffset()
    {
        var user = await service.NewUser();
        // The client sends its offset in minutes, 180 here, and the answer is the service's own
        // local UTC offset in minutes.
        var answer = await (await user.Client.PostAsJsonAsync("api/ServiceTimeZone", 180)).Content.ReadFromJsonAsync<double>();
        // The expected value comes from TimeZoneInfo.Local in the test process, so it matches only
        // while the service runs with the same local zone.
        Assert.Equal(TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes, answer);
        // The offset is kept in UserService's per-login context, read here from the fixture's
        // service provider rather than through the API.
        Assert.Equal(180, service.Services.GetRequiredService<UserService>().GetUserContext(user.LoginId).TimeZoneOffset);

        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().PostAsJsonAsync("api/ServiceTimeZone", 180)).StatusCode);
    }
}
