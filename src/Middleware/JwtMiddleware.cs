/*
 * Buffers each request body into context.Items["BufferedRequestBody"], then validates the
 * Authorization header JWT against SecurityTokenSecret and, if it is valid, attaches the user
 * context from UserService before calling the next middleware; bad or missing tokens never block
 * the request.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Text;
using Service.Core.Storage;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using System.Buffers;

namespace Service.Core;
public class JwtTokenUser
{
    public int Id;
    public string Login;
}

public class JwtMiddleware
{
    private readonly RequestDelegate _next;
    private readonly AppSettings _appSettings;

    public JwtMiddleware(RequestDelegate next, IOptions<AppSettings> appSettings)
    {
        _next = next;
        _appSettings = appSettings.Value;
    }

    public async Task Invoke(HttpContext context, UserService userService)
    {     
        // Buffering makes the body seekable, so it can be read here and again downstream.
        context.Request.EnableBuffering();
        context.Request.Body.Position = 0;
        using (var reader = new StreamReader(
            context.Request.Body,
            encoding: null!,
            detectEncodingFromByteOrderMarks: true,
            bufferSize: -1, // use default from encoding above (Encoding.UTF8 let's say its default is 1024)
            leaveOpen: true))
        {
            var body = await reader.ReadToEndAsync();

            // Rewinds after reading; without this, later readers would see an empty body.
            context.Request.Body.Position = 0;

            context.Items["BufferedRequestBody"] = body;
        }

        // Takes the last space-separated piece, so "Bearer abc" yields "abc"; a value with no
        // space is used whole.
        var token = context.Request.Headers["Authorization"].FirstOrDefault()?.Split(" ").Last();

        // Tokens of ten characters or fewer are skipped without validation.
        if (token != null && token.Length > 10)
        {
            AttachUserToContext(context, userService, token);
        }

        await _next(context);
    }

    private void AttachUserToContext(HttpContext httpContext, UserService userService, string token)
    {
        // Any exception, including failed validation, is swallowed, so the request goes on without
        // a user.
        try
        {
            var tokenHandler = new JwtSecurityTokenHandler();
            var key = Encoding.ASCII.GetBytes(_appSettings.SecurityTokenSecret);
            // ValidateToken throws on a bad signature or an expired token; a zero ClockSkew gives
            // no grace past expiry.
            tokenHandler.ValidateToken(token, new TokenValidationParameters
            {
                ValidateIssuerSigningKey = true,
                IssuerSigningKey = new SymmetricSecurityKey(key),
                ValidateIssuer = false, // для localhost
                ValidateAudience = false,
                ClockSkew = TimeSpan.Zero
            }, out SecurityToken validatedToken);

            var jwtToken = (JwtSecurityToken)validatedToken;
            UserContext user = userService.GetUserContext(jwtToken);
            UserService.UserContextAttach(httpContext, user);
        }
        catch
        {
        }
    }
}
