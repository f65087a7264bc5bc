using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class UsersTests(ServiceFixture service)
{
    static async Task<int> AddLogin(HttpClient admin, string login, int role, string lastName) =>
        await (await admin.PostAsJsonAsync("api/Login/Info", new { Login = login, Password = "pw", RoleTypeID = role, FirstName = "Имя", LastName = lastName })).Content.ReadFromJsonAsync<int>();

    [Fact]
    public async Task UsersListIsSearchedSortedFilteredAndPaged()
    {
        var admin = await service.NewUser();
        var tag = Guid.NewGuid().ToString("N")[..6];
        var a = await AddLogin(admin.Client, "a" + tag, 2, "Андреева");
        var b = await AddLogin(admin.Client, "b" + tag, 2, "Борисов");
        var c = await AddLogin(admin.Client, "c" + tag, 1, "Васильев");
        var stranger = await service.NewUser();

        var all = await admin.Client.GetFromJsonAsync<List<WebLoginsGet_Result>>("api/Users");
        Assert.Equal(new[] { admin.LoginId, a, b, c }, all.Select(x => x.ID.Value));
        Assert.All(all, x => Assert.Equal(4, x.RowsCount));
        Assert.DoesNotContain(all, x => x.ID == stranger.LoginId);
        var first = all[1];
        Assert.Equal(("a" + tag, "Имя", "Андреева", 2, "Пользователь", false), (first.Login, first.FirstName, first.LastName, first.RoleTypeId.Value, first.RoleTypeName, first.IsDeleted.Value));

        var found = await admin.Client.GetFromJsonAsync<List<WebLoginsGet_Result>>("api/Users?searchString=Борис");
        Assert.Equal(b, found.Single().ID);
        var byNameDesc = await admin.Client.GetFromJsonAsync<List<WebLoginsGet_Result>>($"api/Users?searchString={tag}&sortID=2&sortDirection=1");
        Assert.Equal(new[] { c, b, a }, byNameDesc.Select(x => x.ID.Value));
        var users = await admin.Client.GetFromJsonAsync<List<WebLoginsGet_Result>>("api/Users?filterID=2");
        Assert.Equal(new[] { a, b }, users.Select(x => x.ID.Value));
        var page = await admin.Client.GetFromJsonAsync<List<WebLoginsGet_Result>>("api/Users?sortID=1&rowsOnPage=2&rowsOffset=1");
        Assert.Equal(new[] { b, c }, page.Select(x => x.ID.Value));
        Assert.All(page, x => Assert.Equal(4, x.RowsCount));
    }

    [Fact]
    public async Task RoleTypesAreListed()
    {
        var user = await service.NewUser();
        var roles = await user.Client.GetFromJsonAsync<List<WebRoleTypesGet_Result>>("api/Users/RoleTypes");
        Assert.Equal(new[] { (-1, "SA"), (1, "Администратор"), (2, "Пользователь"), (3, "Mobile") }, roles.Select(x => (x.ID.Value, x.Name)));
    }

    [Fact]
    public async Task ModuleAccessIsAddedChangedAndSeenByTheUser()
    {
        var admin = await service.NewUser();
        var login = "acc" + Guid.NewGuid().ToString("N")[..8];
        var id = await AddLogin(admin.Client, login, 2, "Смирнов");

        Assert.True(await (await admin.Client.PostAsJsonAsync("api/Users/Access", new { LoginID = id, IsViewEAS = true, IsViewUsers = true })).Content.ReadFromJsonAsync<bool>());
        var access = await admin.Client.GetFromJsonAsync<List<WebLoginAccessGet_Result>>($"api/Users/ModulesAccess?loginID={id}");
        Assert.Equal(new[] { "EAS", "Users" }, access.Where(x => x.IsAllowed == true).Select(x => x.ModuleName));

        await admin.Client.PutAsJsonAsync("api/Users/Access", new { LoginID = id, IsViewMonitoring = true, isViewFaceDetect = true, IsViewSettings = true });
        var client = service.CreateClient();
        var pack = await (await client.PostAsJsonAsync("api/Login", new { Login = login, Pass = "pw", IsRememberMe = false })).Content.ReadFromJsonAsync<JsonElement>();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", pack.GetProperty("accessToken").GetString());
        var own = await client.GetFromJsonAsync<List<WebLoginAccessGet_Result>>("api/Login/ModulesAccess");
        Assert.Equal(new[] { "Monitoring", "FaceDetect", "Settings" }, own.Where(x => x.IsAllowed == true).Select(x => x.ModuleName));
        Assert.Equal(14, own.Count);
    }
}
