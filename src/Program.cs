/*
 * Configures and starts the web host: it binds AppSettings from the "AppSettings" section, listens
 * on its HostUrl, and registers the services, controllers with DateOnly and TimeOnly JSON
 * converters, and Swagger. It then runs Swagger, JwtMiddleware and the controller routes.
 */
using Service.Core;
using Service.Core.Storage;

// DateTime.Now is written into "timestamp without time zone" columns
AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

var builder = WebApplication.CreateBuilder(args);
var appSettingsSection = builder.Configuration.GetSection("AppSettings");
builder.Services.Configure<AppSettings>(appSettingsSection);
builder.WebHost.UseUrls(appSettingsSection.Get<AppSettings>().HostUrl);

builder.Services.AddSingleton<UserService>();
builder.Services.AddSingleton<IIpAddressService, IpAddressService>();
builder.Services.AddControllers().AddJsonOptions(options =>
{
    options.JsonSerializerOptions.Converters.Add(new DateOnlyJsonConverter());
    options.JsonSerializerOptions.Converters.Add(new TimeOnlyJsonConverter());
});
builder.Services.AddSwaggerGen(options =>
{
    options.EnableAnnotations();
    // Full type names keep schema ids distinct when classes in different namespaces share a short
    // name.
    options.CustomSchemaIds(type => type.FullName);
});

var app = builder.Build();
// Resolving the singleton here runs its constructor at startup instead of on the first request
// that needs it.
app.Services.GetRequiredService<UserService>(); // creates the database on first start

app.UseSwagger();
app.UseSwaggerUI();
// Registered before MapControllers, so JwtMiddleware handles each request before any controller
// action runs.
app.UseMiddleware<JwtMiddleware>();
app.MapControllers();
app.Run();

public partial class Program { }
