/*
 * Auth response: access token string, refresh token GUID and refresh lifetime in seconds.
 */
namespace Service.Core.Models;

public class AuthPack
{
    public string AccessToken { get; set; }

    public Guid RefreshToken { get; set; }

    public long RefreshExpiresInSeconds { get; set; }
}
