/*
 * Integration tests drive the running service over HTTP through the shared fixture. Each test
 * creates fresh owners with NewUser and unique login names, so runs do not see each other's data.
 * SettingsTests write each settings group by PUT, read it back by GET and check owner isolation.
 * UsersTests cover the users list with its search, sort, filter and paging, the role list, and
 * module access rights as seen by an administrator and by the login itself.
 */
using System.Net;
using System.Net.Http.Json;
using Service.Controllers.Web.Base.Models;
using Service.Models.AppDbContext;
using Xunit;
using System.Net.Http.Headers;
using System.Text.Json;

namespace Service.Tests;

/// <summary>
/// The "Service" collection shares one ServiceFixture across both test classes, so all requests hit
/// the same service instance and database.
/// </summary>
[Collection("Service")]
public class SettingsTests(ServiceFixture service)
{
    /// <summary>
    /// Each settings GET returns a list. SingleOrDefault turns an empty list, such as a group never
    /// saved or a login the caller may not see, into null for reference types, and it throws if
    /// more than one row comes back.
    /// </summary>
    static async Task<T> One<T>(HttpClient client, string group, int loginId) =>
        (await client.GetFromJsonAsync<List<T>>($"api/Settings/{group}?loginID={loginId}")).SingleOrDefault();

    [Fact]
    public async Task EachGroupOfAnOwnersLoginIsReadAndChanged()
    {
        var admin = await service.NewUser();
        // a second login of the same owner, whose settings the admin edits
        var clerkId = await (await admin.Client.PostAsJsonAsync("api/Login/Info", new { Login = "set" + Guid.NewGuid().ToString("N")[..8], Password = "p", RoleTypeID = 2 })).Content.ReadFromJsonAsync<int>();
        // No AIS row exists yet for a fresh login, so the read is expected to be empty rather than
        // defaults.
        Assert.Null(await One<PropAisGet_Result>(admin.Client, "AIS", clerkId));

        var ais = new { LoginId = clerkId, ServerAddress = "abis.local", ServerPort = 6666, ServerLogin = "sip", ServerPassword = "pw", DaysToReturnCount = 14, BooksDb = "IBIS", LocationCode = "L1", InstitutionId = "I1", IsCheckDebts = true, IsUseSip2 = true };
        // Pass 0 sends port 6666 and must insert the row; pass 1 sends 6667 to the same login and
        // must update it. Each read-back must match the port just sent.
        for (var pass = 0; pass < 2; pass++) // insert, then change
        {
            Assert.True(await (await admin.Client.PutAsJsonAsync("api/Settings/AIS", ais with { ServerPort = 6666 + pass })).Content.ReadFromJsonAsync<bool>());
            var a = await One<PropAisGet_Result>(admin.Client, "AIS", clerkId);
            Assert.Equal(("abis.local", 6666 + pass, "sip", "pw", 14, "IBIS", "L1", "I1"), (a.ServerAddress, a.ServerPort.Value, a.ServerLogin, a.ServerPassword, a.DaysToReturnCount.Value, a.BooksDB, a.LocationCode, a.InstitutionID));
            // IsAgeControlEnabled and IsAuthRequired are never sent, so they are expected to read
            // back as false.
            Assert.True(a.IsCheckDebts.Value && a.IsUseSIP2.Value && !a.IsAgeControlEnabled.Value && !a.IsAuthRequired.Value);
        }

        // Only three Common fields are sent. The assertion below expects IsIgnoreDMCardType and
        // IsUseEAS to come back false and the width of 58.0 to read back as 58.
        await admin.Client.PutAsJsonAsync("api/Settings/Common", new { LoginId = clerkId, IsUseSendChar = true, IsUseEasAlarms = true, ReceiptWidth = 58.0 });
        var c = await One<PropCommonGet_Result>(admin.Client, "Common", clerkId);
        Assert.Equal((true, true, false, 58, false), (c.IsUseSendChar.Value, c.IsUseEASAlarms.Value, c.IsIgnoreDMCardType.Value, c.ReceiptWidth.Value, c.IsUseEAS.Value));

        await admin.Client.PutAsJsonAsync("api/Settings/Email", new { LoginId = clerkId, IsUseEmailSender = true, SmtpServerAddress = "smtp.local", SmtpServerPort = 587, SenderAddress = "lib@local", IsUseSsl = true, SenderLogin = "lib", SenderPassword = "pw", EmailSubject = "Напоминание" });
        var e = await One<PropEmailGet_Result>(admin.Client, "Email", clerkId);
        Assert.Equal((true, "smtp.local", 587, "lib@local", true, "lib", "pw", "Напоминание"), (e.IsUseEmailSender.Value, e.SMTPServerAddress, e.SMTPServerPort.Value, e.SenderAddress, e.IsUseSSL.Value, e.SenderLogin, e.SenderPassword, e.EmailSubject));

        await admin.Client.PutAsJsonAsync("api/Settings/FaceDetect", new { LoginId = clerkId, CameraId = 7, CameraAddress = "cam.local", RegistratorAddress = "nvr.local", RegistratorPort = 8000, CameraChannel = 2, RegistratorLogin = "admin" });
        var f = await One<PropFaceDetectGet_Result>(admin.Client, "FaceDetect", clerkId);
        Assert.Equal((7, "cam.local", "nvr.local", 8000, 2, "admin"), (f.CameraID.Value, f.CameraAddress, f.RegistratorAddress, f.RegistratorPort.Value, f.CameraChannel.Value, f.RegistratorLogin));

        await admin.Client.PutAsJsonAsync("api/Settings/Proxy", new { LoginId = clerkId, IsUseProxy = true, ProxyAddress = "proxy.local", ProxyPort = 3128, IsAuthRequired = false, ProxyLogin = "u", ProxyPassword = "p" });
        var p = await One<PropProxyGet_Result>(admin.Client, "Proxy", clerkId);
        Assert.Equal((true, "proxy.local", 3128, false, "u", "p"), (p.IsUseProxy.Value, p.ProxyAddress, p.ProxyPort.Value, p.IsAuthRequired.Value, p.ProxyLogin, p.ProxyPassword));

        // another owner neither reads nor changes them
        var stranger = await service.NewUser();
        // A different owner's read of the clerk's Proxy group comes back empty rather than
        // failing.
        Assert.Null(await One<PropProxyGet_Result>(stranger.Client, "Proxy", clerkId));
        // The stranger's write is not checked by status. The admin's next read proves the address
        // stayed "proxy.local".
        await stranger.Client.PutAsJsonAsync("api/Settings/Proxy", new { LoginId = clerkId, ProxyAddress = "evil" });
        Assert.Equal("proxy.local", (await One<PropProxyGet_Result>(admin.Client, "Proxy", clerkId)).ProxyAddress);
    }

    [Fact]
    public async Task EasBitIsTheCallersOwn()
    {
        var user = await service.NewUser();
        // The PUT sends the flag only in the query string with no body and no login id, so it
        // targets the caller's own Common row.
        await user.Client.PutAsync("api/Settings/Eas?isUseEas=true", null);
        Assert.True((await One<PropCommonGet_Result>(user.Client, "Common", user.LoginId)).IsUseEAS);

        // The full Common write sets send-char and an 80 width together with EAS. The flag-only
        // call after it must clear EAS and leave the other two values as they were.
        await user.Client.PutAsJsonAsync("api/Settings/Common", new { LoginId = user.LoginId, IsUseSendChar = true, IsUseEas = true, ReceiptWidth = 80.0 });
        await user.Client.PutAsync("api/Settings/Eas?isUseEas=false", null);
        var c = await One<PropCommonGet_Result>(user.Client, "Common", user.LoginId);
        Assert.Equal((false, true, 80), (c.IsUseEAS.Value, c.IsUseSendChar.Value, c.ReceiptWidth.Value));
    }

    [Fact]
    public async Task AllGroupsAtOnceShowInTheUsersSettings()
    {
        var user = await service.NewUser();
        // One DTO carries all five groups without any login id. Each group sets only some fields.
        var all = new SettingsDTO
        {
            AIS = new PropAisGet_Result { ServerAddress = "abis", ServerPort = 210, DaysToReturnCount = 30, BooksDB = "BOOKS", IsUseFileLog = true },
            Common = new PropCommonGet_Result { IsIgnoreDMCardType = true, ReceiptWidth = 80, IsUseEAS = true },
            Email = new PropEmailGet_Result { SMTPServerAddress = "smtp", SMTPServerPort = 25, EmailSubject = "Тема" },
            FaceDetect = new PropFaceDetectGet_Result { CameraID = 3, CameraAddress = "cam" },
            Proxy = new PropProxyGet_Result { IsUseProxy = false, ProxyAddress = "px", ProxyPort = 8080 },
        };
        // The combined PUT applies to the caller and returns true.
        Assert.True(await (await user.Client.PutAsJsonAsync("api/Settings", all)).Content.ReadFromJsonAsync<bool>());

        // The combined settings are read back through the login endpoint rather than the per-group
        // settings routes.
        var s = await user.Client.GetFromJsonAsync<SettingsDTO>("api/Login/Settings");
        Assert.Equal(("abis", 210, 30, "BOOKS", true), (s.AIS.ServerAddress, s.AIS.ServerPort.Value, s.AIS.DaysToReturnCount.Value, s.AIS.BooksDB, s.AIS.IsUseFileLog.Value));
        Assert.Equal((true, 80, true), (s.Common.IsIgnoreDMCardType.Value, s.Common.ReceiptWidth.Value, s.Common.IsUseEAS.Value));
        Assert.Equal(("smtp", 25, "Тема"), (s.Email.SMTPServerAddress, s.Email.SMTPServerPort.Value, s.Email.EmailSubject));
        Assert.Equal((3, "cam"), (s.FaceDetect.CameraID.Value, s.FaceDetect.CameraAddress));
        Assert.Equal((false, "px", 8080), (s.Proxy.IsUseProxy.Value, s.Proxy.ProxyAddress, s.Proxy.ProxyPort.Value));
    }
}

[Collection("Service")]
public class UsersTests(ServiceFixture service)
{
    /// <summary>
    /// Creates a login under the caller's owner with the fixed password "pw" and returns the new id
    /// from the response body.
    /// </summary>
    static async Task<int> AddLogin(HttpClient admin, string login, int role, string lastName) =>
        await (await admin.PostAsJsonAsync("api/Login/Info", new { Login = login, Password = "pw", RoleTypeID = role, FirstName = "Имя", LastName = lastName })).Content.ReadFromJsonAsync<int>();

    [Fact]
    public async Task UsersListIsSearchedSortedFilteredAndPaged()
    {
        var admin = await service.NewUser();
        // The random tag makes the three login names unique, and the search tests below can match
        // only these rows by it.
        var tag = Guid.NewGuid().ToString("N")[..6];
        var a = await AddLogin(admin.Client, "a" + tag, 2, "Андреева");
        var b = await AddLogin(admin.Client, "b" + tag, 2, "Борисов");
        var c = await AddLogin(admin.Client, "c" + tag, 1, "Васильев");
        var stranger = await service.NewUser();

        var all = await admin.Client.GetFromJsonAsync<List<WebLoginsGet_Result>>("api/Users");
        // With no parameters, the list holds only the admin's owner's logins, in the order admin,
        // a, b, c.
        Assert.Equal(new[] { admin.LoginId, a, b, c }, all.Select(x => x.ID.Value));
        // RowsCount is the total number of matching logins and is repeated on every row.
        Assert.All(all, x => Assert.Equal(4, x.RowsCount));
        Assert.DoesNotContain(all, x => x.ID == stranger.LoginId);
        var first = all[1];
        Assert.Equal(("a" + tag, "Имя", "Андреева", 2, "Пользователь", false), (first.Login, first.FirstName, first.LastName, first.RoleTypeId.Value, first.RoleTypeName, first.IsDeleted.Value));

        var found = await admin.Client.GetFromJsonAsync<List<WebLoginsGet_Result>>("api/Users?searchString=Борис");
        Assert.Equal(b, found.Single().ID);
        // Searching by the tag excludes the admin. Sort 2 with direction 1 must give c, b, a.
        var byNameDesc = await admin.Client.GetFromJsonAsync<List<WebLoginsGet_Result>>($"api/Users?searchString={tag}&sortID=2&sortDirection=1");
        Assert.Equal(new[] { c, b, a }, byNameDesc.Select(x => x.ID.Value));
        // Filter 2 keeps role type 2 logins a and b and drops c, which has role type 1, and the
        // admin.
        var users = await admin.Client.GetFromJsonAsync<List<WebLoginsGet_Result>>("api/Users?filterID=2");
        Assert.Equal(new[] { a, b }, users.Select(x => x.ID.Value));
        // Two rows per page with offset 1 under sort 1 must give b and c. RowsCount on these rows
        // still reports all 4 logins, not the page size.
        var page = await admin.Client.GetFromJsonAsync<List<WebLoginsGet_Result>>("api/Users?sortID=1&rowsOnPage=2&rowsOffset=1");
        Assert.Equal(new[] { b, c }, page.Select(x => x.ID.Value));
        Assert.All(page, x => Assert.Equal(4, x.RowsCount));
    }

    [Fact]
    public async Task RoleTypesAreListed()
    {
        var user = await service.NewUser();
        var roles = await user.Client.GetFromJsonAsync<List<WebRoleTypesGet_Result>>("api/Users/RoleTypes");
        // The role list includes the -1 entry along with roles 1 to 3, in that order.
        Assert.Equal(new[] { (-1, "SA"), (1, "Администратор"), (2, "Пользователь"), (3, "Mobile") }, roles.Select(x => (x.ID.Value, x.Name)));
    }

    [Fact]
    public async Task ModuleAccessIsAddedChangedAndSeenByTheUser()
    {
        var admin = await service.NewUser();
        var login = "acc" + Guid.NewGuid().ToString("N")[..8];
        var id = await AddLogin(admin.Client, login, 2, "Смирнов");

        // POST creates the access row with only EAS and Users allowed. ModulesAccess lists modules
        // in a fixed order, and the Where keeps the allowed ones.
        Assert.True(await (await admin.Client.PostAsJsonAsync("api/Users/Access", new { LoginID = id, IsViewEAS = true, IsViewUsers = true })).Content.ReadFromJsonAsync<bool>());
        var access = await admin.Client.GetFromJsonAsync<List<WebLoginAccessGet_Result>>($"api/Users/ModulesAccess?loginID={id}");
        Assert.Equal(new[] { "EAS", "Users" }, access.Where(x => x.IsAllowed == true).Select(x => x.ModuleName));

        // After this PUT only the three modules it names are allowed, so EAS and Users set by the
        // POST are cleared. The PUT replaces the whole set rather than merging it.
        await admin.Client.PutAsJsonAsync("api/Users/Access", new { LoginID = id, IsViewMonitoring = true, isViewFaceDetect = true, IsViewSettings = true });
        var client = service.CreateClient();
        // The new login signs in on a client with no token. Its bearer token comes from the
        // accessToken property of the login response.
        var pack = await (await client.PostAsJsonAsync("api/Login", new { Login = login, Pass = "pw", IsRememberMe = false })).Content.ReadFromJsonAsync<JsonElement>();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", pack.GetProperty("accessToken").GetString());
        var own = await client.GetFromJsonAsync<List<WebLoginAccessGet_Result>>("api/Login/ModulesAccess");
        Assert.Equal(new[] { "Monitoring", "FaceDetect", "Settings" }, own.Where(x => x.IsAllowed == true).Select(x => x.ModuleName));
        // Every module is listed for the login, 14 in all, whether allowed or not.
        Assert.Equal(14, own.Count);

        // Only an administrator of the same owner changes module rights
        Assert.Equal(HttpStatusCode.Forbidden, (await client.PutAsJsonAsync("api/Users/Access", new { LoginID = id, IsViewUsers = true })).StatusCode);
        // An administrator of another owner gets a false result from both POST and PUT rather than
        // a 403. The re-read below shows the rights did not change.
        var other = await service.NewUser();
        Assert.False(await (await other.Client.PostAsJsonAsync("api/Users/Access", new { LoginID = id, IsViewUsers = true })).Content.ReadFromJsonAsync<bool>());
        Assert.False(await (await other.Client.PutAsJsonAsync("api/Users/Access", new { LoginID = id, IsViewUsers = true })).Content.ReadFromJsonAsync<bool>());
        own = await client.GetFromJsonAsync<List<WebLoginAccessGet_Result>>("api/Login/ModulesAccess");
        Assert.Equal(new[] { "Monitoring", "FaceDetect", "Settings" }, own.Where(x => x.IsAllowed == true).Select(x => x.ModuleName));
    }
}
