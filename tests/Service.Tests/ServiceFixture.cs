/*
 * Starts the real program once under WebApplicationFactory against a database named after the
 * configured one plus "_test". That database is dropped first so the program creates it afresh.
 * The connection string must be rewritten before Server is first touched, because the program
 * reads it at startup. Db hands out contexts for seeding, and NewUser writes owner, library and
 * login rows, then signs in over HTTP to get a bearer token. A startup filter gives each test
 * request a loopback remote address.
 */
using System.Net;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models.AppDbContext;
using Xunit;

namespace Service.Tests;

/// <summary>
/// The real program on a fresh database (the configured one's name + "_test"), started once for all test classes.
/// </summary>
public class ServiceFixture : WebApplicationFactory<Program>
{
    public ServiceFixture()
    {
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true); // as Program.cs, before this process's first Npgsql use
        // The environment variable wins over appsettings.json, and ASP.NET Core configuration
        // reads the same name as ConnectionStrings:AppDbContext.
        var configured = Environment.GetEnvironmentVariable("ConnectionStrings__AppDbContext")
            ?? new ConfigurationBuilder().AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json")).Build().GetConnectionString("AppDbContext");
        var builder = new NpgsqlConnectionStringBuilder(configured);
        // "app" becomes "app_test", while "app_test" is kept as it is, so the suffix is never
        // doubled.
        builder.Database = builder.Database.EndsWith("_test") ? builder.Database : builder.Database + "_test";
        // Connects to the "postgres" database because a database can't be dropped while the
        // session is using it. Pooling is off so no pooled connection stays open afterwards.
        using (var connection = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(builder.ConnectionString) { Database = "postgres", Pooling = false }.ConnectionString))
        {
            connection.Open();
            // WITH (FORCE) ends other sessions on the database so the drop can go ahead; the name
            // is quoted as an identifier.
            using var command = new NpgsqlCommand($"DROP DATABASE IF EXISTS \"{builder.Database}\" WITH (FORCE)", connection);
            command.ExecuteNonQuery();
        }
        // The program started next reads this test connection string.
        Environment.SetEnvironmentVariable("ConnectionStrings__AppDbContext", builder.ConnectionString);
        _ = Server; // starts the program: it creates the database
    }

    // The test server has no remote address; a real connection always has one
    protected override void ConfigureWebHost(IWebHostBuilder builder) =>
        builder.ConfigureServices(services => services.AddSingleton<IStartupFilter, LoopbackAddress>());

    class LoopbackAddress : IStartupFilter
    {
        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
        {
            // Added ahead of next(app), so this runs before every middleware of the program.
            app.Use((context, nextMiddleware) => { context.Connection.RemoteIpAddress = IPAddress.Loopback; return nextMiddleware(); });
            next(app);
        };
    }

    /// <summary>
    /// Each call returns a new context, which the caller disposes.
    /// </summary>
    public AppDbContext Db() => Services.GetRequiredService<UserService>().GetAppDbContext();

    /// <summary>
    /// A new owner with one library and one login of the given role, signed in through api/Login.
    /// </summary>
    public async Task<TestUser> NewUser(int role = (int)Role.Администратор, string password = "secret")
    {
        using var db = Db();
        var internalRow = new Service.Models.AppDbContext.Internal { Id = Guid.NewGuid(), DateCreated = DateTime.Now };
        var owner = new Owner { Id = Guid.NewGuid(), Name = "Owner", DateCreated = DateTime.Now, InternalId = internalRow.Id };
        var library = new LibLibrary { Id = Guid.NewGuid(), Name = "Library", OwnerId = owner.Id, DateCreated = DateTime.Now };
        // The password is hashed with the program's own routine, so api/Login accepts it.
        var (passMd5, salt) = UserService.GetPassAndSalt(password);
        // Twelve hex characters of a new Guid keep each login name distinct; the login expires a
        // year from now.
        var login = new AuthLogin { Login = "user" + Guid.NewGuid().ToString("N")[..12], PassMd5 = passMd5, PassSalt = salt, OwnerId = owner.Id, DateCreated = DateTime.Now, Expired = DateTime.Now.AddYears(1) };
        db.AddRange(internalRow, owner, library, login);
        // The first save gives login.Id, which the role row needs.
        db.SaveChanges();
        db.AuthLoginRoles.Add(new AuthLoginRole { LoginId = login.Id, RoleTypeId = role, DateCreated = DateTime.Now });
        db.SaveChanges();

        // Each user gets its own client, so bearer headers never mix.
        var user = new TestUser { Client = CreateClient(), OwnerId = owner.Id, LibraryId = library.Id, LoginId = login.Id, Login = login.Login };
        var response = await user.Client.PostAsJsonAsync("api/Login", new { Login = login.Login, Pass = password, IsRememberMe = false });
        response.EnsureSuccessStatusCode();
        user.Pack = await response.Content.ReadFromJsonAsync<JsonElement>();
        // The token from the login response authorises every later request of this client.
        user.Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", user.Pack.GetProperty("accessToken").GetString());
        return user;
    }
}

/// <summary>
/// A signed-in test user: its client, its owner's ids and the raw login response.
/// </summary>
public class TestUser
{
    public HttpClient Client;
    public Guid OwnerId;
    public Guid LibraryId;
    public int LoginId;
    public string Login;
    public JsonElement Pack;
}

/// <summary>
/// Helpers the test classes share.
/// </summary>
public static class TestRows
{
    /// <summary>
    /// Returns the row after saving, so its stored keys can be read.
    /// </summary>
    public static T Save<T>(AppDbContext db, T row) where T : class { db.Add(row); db.SaveChanges(); return row; }

    public static async Task<JsonElement> Get(TestUser user, string url)
    {
        var response = await user.Client.GetAsync(url);
        // Fails the test unless the status is 200, before the body is parsed.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }
}

/// <summary>
/// Binds the "Service" collection name to one shared ServiceFixture.
/// </summary>
[CollectionDefinition("Service")]
public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
