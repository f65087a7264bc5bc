/*
 * Checks the Personal API in two ways. A library's services are added, edited, soft-deleted and
 * listed through the API. Employee lists, dashboards and reports are counted from service history
 * rows written straight to the database. Lists are also read by a user of another owner to show
 * that rows stay with their owner. Get from TestRows returns the JSON body, so fields are read by
 * their camelCase names.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Service.Models.AppDbContext;
using Xunit;
using static Service.Tests.TestRows;

namespace Service.Tests;

[Collection("Service")]
public class PersonalTests(ServiceFixture service)
{
    [Fact]
    public async Task ServicesAreAddedEditedDeletedAndListedPerOwner()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        // A GUID in the type name lets Types be checked for this exact row among the types other
        // tests add.
        var type = new KpiServicesType { Name = "Консультация " + Guid.NewGuid() };
        using (var db = service.Db()) { db.Add(type); db.SaveChanges(); }
        Assert.Contains((await Get(user, "api/Personal/Types")).EnumerateArray(), t => t.GetProperty("id").GetInt32() == type.Id && t.GetProperty("name").GetString() == type.Name);

        var ids = new List<int>();
        foreach (var name in new[] { "Запись", "Справка" })
        {
            // Each service is tied to the user's library, and the create answers its new positive
            // id.
            var response = await user.Client.PostAsJsonAsync("api/Personal/Service", new { name, typeID = type.Id, isAuthRequired = true, libraryID = user.LibraryId });
            ids.Add(await response.Content.ReadFromJsonAsync<int>());
        }
        Assert.All(ids, id => Assert.True(id > 0));

        var list = await Get(user, "api/Personal/Services?libraryID=" + user.LibraryId);
        // The two services come back in the order they were added, with the type's name joined in.
        Assert.Equal(new[] { "Запись", "Справка" }, list.EnumerateArray().Select(s => s.GetProperty("serviceName").GetString()));
        Assert.Equal(type.Name, list[0].GetProperty("typeName").GetString());
        Assert.True(list[0].GetProperty("isAuthRequired").GetBoolean());
        // searchString matches part of a name: of the two services, only Справка contains прав.
        Assert.Single((await Get(user, "api/Personal/Services?searchString=прав")).EnumerateArray());
        Assert.Empty((await Get(other, "api/Personal/Services")).EnumerateArray());

        // One PUT serves for editing and, with isDeleted true, for deleting; both answer the
        // service id.
        var edit = await user.Client.PutAsJsonAsync("api/Personal/Service", new { id = ids[0], name = "Запись на курсы", isAuthRequired = false });
        Assert.Equal(ids[0], await edit.Content.ReadFromJsonAsync<int>());
        var delete = await user.Client.PutAsJsonAsync("api/Personal/Service", new { id = ids[1], isDeleted = true });
        Assert.Equal(ids[1], await delete.Content.ReadFromJsonAsync<int>());
        list = await Get(user, "api/Personal/Services");
        // The deleted service drops out of the list, and the edited one shows its new name and
        // flag.
        Assert.Equal("Запись на курсы", Assert.Single(list.EnumerateArray()).GetProperty("serviceName").GetString());
        Assert.False(list[0].GetProperty("isAuthRequired").GetBoolean());

        // An id that does not exist answers -1, and an anonymous list request gets 401.
        var missing = await user.Client.PutAsJsonAsync("api/Personal/Service", new { id = int.MaxValue, name = "x" });
        Assert.Equal(-1, await missing.Content.ReadFromJsonAsync<int>());
        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().GetAsync("api/Personal/Services")).StatusCode);
    }

    [Fact]
    public async Task EmployeesDashboardAndReportsCountServicesRendered()
    {
        var user = await service.NewUser();
        var other = await service.NewUser();
        // Rows are stamped at 10:00, so adding five minutes stays on the same day.
        var today = DateTime.Today.AddHours(10);
        var yesterday = today.AddDays(-1);
        KpiService first, second;
        using (var db = service.Db())
        {
            var login = db.AuthLogins.Find(user.LoginId);
            (login.LastName, login.FirstName, login.SecondName) = ("Иванова", "Анна", "Петровна");
            first = new KpiService { Name = "Выдача", LibraryId = user.LibraryId };
            second = new KpiService { Name = "Абонемент", LibraryId = user.LibraryId };
            var readers = new[] { new RdrReader { Name = "r1", OwnerId = user.OwnerId, DateCreated = today }, new RdrReader { Name = "r2", OwnerId = user.OwnerId, DateCreated = today } };
            db.AddRange(first, second);
            db.AddRange(readers);
            // Services and readers are saved first so their ids exist for the history rows.
            db.SaveChanges();
            // Four uses: service first three times by two readers (r1 yesterday, r2 twice today)
            // and service second once today by r1.
            db.AddRange(
                new KpiServiceHistory { LoginId = user.LoginId, ServiceId = first.Id, ReaderId = readers[0].Id, DateCreated = yesterday },
                new KpiServiceHistory { LoginId = user.LoginId, ServiceId = first.Id, ReaderId = readers[1].Id, DateCreated = today },
                new KpiServiceHistory { LoginId = user.LoginId, ServiceId = first.Id, ReaderId = readers[1].Id, DateCreated = today.AddMinutes(5) },
                new KpiServiceHistory { LoginId = user.LoginId, ServiceId = second.Id, ReaderId = readers[0].Id, DateCreated = today });
            db.SaveChanges();
        }

        var employees = await Get(user, $"api/Personal?libraryID={user.LibraryId}&searchString=Иванова");
        var employee = Assert.Single(employees.EnumerateArray());
        Assert.Equal(user.LoginId, employee.GetProperty("loginID").GetInt32());
        // The employee name is last, first and second name joined with spaces, from the names set
        // above.
        Assert.Equal("Иванова Анна Петровна", employee.GetProperty("eployeeName").GetString());
        Assert.Empty((await Get(other, "api/Personal?searchString=Иванова")).EnumerateArray());

        var dashboard = (await Get(user, "api/Personal/Employee/Dashboard?loginID=" + user.LoginId))[0];
        // Three rows are dated today; the week count of 4 adds yesterday's row.
        Assert.Equal(3, dashboard.GetProperty("todayCount").GetInt64());
        Assert.Equal(4, dashboard.GetProperty("lastWeekCount").GetInt64());

        // dateEnd is tomorrow, so both days fall in range and come back as one row per day: 1
        // yesterday, 3 today.
        var byDay = await Get(user, $"api/Personal/Employee/Report?loginID={user.LoginId}&dateStart={yesterday.Date:s}&dateEnd={today.AddDays(1):s}");
        Assert.Equal(new[] { (yesterday.Date, 1), (today.Date, 3) }, byDay.EnumerateArray().Select(d => (d.GetProperty("date").GetDateTime(), d.GetProperty("servicesCount").GetInt32())));

        // appliedCount counts uses and readersCount counts distinct readers: first has 3 and 2
        // (r1, r2), second has 1 and 1.
        var report = await Get(user, $"api/Personal/Services/Report?libraryID={user.LibraryId}&sortID=2");
        Assert.Equal(new[] { (first.Id, 3L, 2L), (second.Id, 1L, 1L) },
            report.EnumerateArray().Select(s => (s.GetProperty("serviceID").GetInt32(), s.GetProperty("appliedCount").GetInt64(), s.GetProperty("readersCount").GetInt64())));
        Assert.Empty((await Get(other, "api/Personal/Services/Report")).EnumerateArray());
        var byName = await Get(user, "api/Personal/Services/Report?sortID=5"); // no sortDirection: odd sortIDs go up
        Assert.Equal(new[] { second.Id, first.Id }, byName.EnumerateArray().Select(s => s.GetProperty("serviceID").GetInt32()));

        // Starting from today's midnight, only first's two rows from today remain, summed into a
        // single row.
        var serviceReport = await Get(user, $"api/Personal/Service/Report?serviceID={first.Id}&dateStart={today.Date:s}");
        Assert.Equal(2, Assert.Single(serviceReport.EnumerateArray()).GetProperty("servicesCount").GetInt32());

        // With these sort settings the rows come newest first, and rowsOnPage=2 cuts yesterday's
        // row, leaving today+5 before today.
        var history = await Get(user, $"api/Personal/Service/History?serviceID={first.Id}&sortID=2&sortDirection=1&rowsOnPage=2");
        Assert.Equal(new[] { today.AddMinutes(5), today }, history.EnumerateArray().Select(h => h.GetProperty("dateCreated").GetDateTime()));
        Assert.Equal("Иванова Анна Петровна", history[0].GetProperty("fullName").GetString());
    }
}
