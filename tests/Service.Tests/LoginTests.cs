using System.Net;
using System.Net.Http.Json;
using Xunit;

namespace Service.Tests;

[Collection("Service")]
public class LoginTests(ServiceFixture service)
{
    [Fact]
    public async Task SignInGivesTokenAndWrongPasswordIs401()
    {
        var user = await service.NewUser();
        Assert.False(string.IsNullOrEmpty(user.Pack.GetProperty("accessToken").GetString()));

        var wrong = await service.CreateClient().PostAsJsonAsync("api/Login", new { Login = user.Login, Pass = "wrong", IsRememberMe = false });
        Assert.Equal(HttpStatusCode.Unauthorized, wrong.StatusCode);
    }
}
