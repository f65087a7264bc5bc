/*
 * Authenticates logins by salted password hash, API key, login id, refresh token or Windows domain
 * credentials, and returns a pack holding a signed JWT access token and a GUID refresh token kept
 * in a session row. Each entry path loads or creates a session row, stamps a new refresh token and
 * update time, saves, then hands the row to the private Auth(AuthSession), which builds the
 * tokens. A lock-guarded dictionary keyed by login id caches one UserContext per login; UnAuth and
 * DropOtherContext evict from it. Password attempts are logged and counted, and once a limit is
 * reached a warning row blocks further tries for a configured window. The constructor loads
 * settings and the connection string, then verifies or creates the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations;
using System.Text;
using Microsoft.AspNetCore.Mvc;
using Service;
using System.DirectoryServices.AccountManagement;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System.Linq.Expressions;
using Service.Core.Models;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.Extensions.Primitives;
using System.Data;
using Service.Core.Storage;

namespace Service.Core.Storage
{
    public partial class UserService
    {
        /// <summary>
        /// Set by ReadConnectionString in the constructor; GetAppDbContext depends on it, so it has
        /// to be read before CheckDatabase opens a context.
        /// </summary>
        string ConnectionStringAppDbContext;
        private readonly IConfiguration Configuration;
        public readonly AppSettings AppSettings;

        /// <summary>
        /// Probes the table with a one-row SELECT. Any exception from the probe is read as a
        /// missing table, and createString is run; an exception from the create statement
        /// propagates to the caller. The table name is joined into the SQL text exactly as given.
        /// </summary>
        private void DbEnsureCreatedTable(Service.Models.AppDbContext.AppDbContext dbContext, string tableName, string createString)
        {
            try
            {
                dbContext.Database.ExecuteSqlRaw("SELECT TOP(1) * FROM " + tableName);
            }
            catch (Exception)
            {
                dbContext.Database.ExecuteSqlRaw(createString);
                Console.WriteLine("[UserService] Database table: <" + tableName + "> was created.");
            }
        }

        /// <summary>
        /// Returns a new context on every call, so each context tracks its own entities; several
        /// methods below open more than one and save each separately.
        /// </summary>
        public Service.Models.AppDbContext.AppDbContext GetAppDbContext()
        {
            return new Service.Models.AppDbContext.AppDbContext(ConnectionStringAppDbContext);
        }
        /// <summary>
        /// Local offset from UTC in minutes, e.g. 180 for UTC+3, taken once when the service is
        /// built; it does not follow later daylight-saving changes.
        /// </summary>
        public readonly double ServiceTimezoneOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes;

        /// <summary>
        /// One cached UserContext per login id; every read and write of this dictionary locks on
        /// the dictionary itself.
        /// </summary>
        private Dictionary<int /* LoginId */, UserContext> UserContexts = new Dictionary<int, UserContext>();

        /// <summary>
        /// Order matters: settings and the connection string must be loaded before CheckDatabase
        /// opens a context.
        /// </summary>
        public UserService(IConfiguration configuration)
        {
            this.Configuration = configuration;
            this.AppSettings = configuration.GetSection("AppSettings").Get<AppSettings>();
            ReadConnectionString(configuration);
            CheckDatabase(configuration);
        }

        /// <summary>
        /// Pairs with UserContextAttach through the shared "User" item key; the cast throws if
        /// another type was stored under that key.
        /// </summary>
        public static UserContext UserContextRead(HttpContext httpContext)
        {
            return (UserContext)httpContext.Items["User"];
        }

        public static void UserContextAttach(HttpContext httpContext, UserContext userContext)
        {
            httpContext.Items["User"] = userContext;
        }

        /// <summary>
        /// First throws when the token has no LoginId claim, and int.Parse throws on a non-numeric
        /// value. The lookup-or-create runs under the lock, so concurrent requests for one login
        /// share a single instance built from the first token seen.
        /// </summary>
        public UserContext GetUserContext(JwtSecurityToken jwtToken)
        {
            int loginId = int.Parse(jwtToken.Claims.First(x => x.Type == JwtClaimTypeCustom.LoginId).Value);
            lock (UserContexts)
            {
                var uc = UserContexts.GetValueOrDefault(loginId, null);
                if (uc == null)
                {
                    uc = new UserContext(jwtToken, this);
                    UserContexts.Add(loginId, uc);
                }
                return uc;
            }
        }

        /// <summary>
        /// Ids below 1 return null without touching the cache. Callers rely on this because
        /// FirstOrDefault on an int column yields 0 when no row matches, so a failed lookup arrives
        /// here as 0.
        /// </summary>
        public UserContext? GetUserContext(int loginId)
        {
            if (loginId < 1)
            {
                return null;
            }
            lock (UserContexts)
            {
                var uc = UserContexts.GetValueOrDefault(loginId, null);
                if (uc == null)
                {
                    uc = new UserContext(loginId, this);
                    UserContexts.Add(loginId, uc);
                }
                return uc;
            }
        }

        /// <summary>
        /// Returns the pack with an empty error string on success, or null with "request limit" or
        /// "wrong credentials".
        /// </summary>
        public (AuthPack? authPack, string error) Auth(string username, string password, bool isRemember, ClientMetaData clientInfo)
        {
            var loginDb = GetAppDbContext();
            // Only the input is lowercased here, so a stored login containing capitals does not
            // match; AuthWindows lowercases both sides instead.
            var passSalt = loginDb.AuthLogins.Where(x => x.Login == username.ToLower()).Select(x => x.PassSalt).FirstOrDefault();
            // Runs before the unknown-login check, so attempts on logins that do not exist are
            // throttled too; a blocked attempt returns without being logged.
            if (!IsCheckLoggingPassed(loginDb, username, clientInfo))
            {
                return (null, "request limit");
            }
            // No salt means no login row with that name; the attempt is logged as a failure with a
            // null loginId.
            if (passSalt == null)
            {
                AddLoginLog(loginDb, username, password, clientInfo, null);
                return (null, "wrong credentials");
            }
            // Example: salt "abc" and password "pw" hash the string "abcpw", and the hex result is
            // compared with the stored PassMd5 column.
            var passwordSalted = GetPwdSalted(password, passSalt);
            // A hash mismatch yields 0, which GetUserContext turns into null.
            int loginId = loginDb.AuthLogins.Where(x => x.Login == username.ToLower() && x.PassMd5 == passwordSalted).Select(x => x.Id).FirstOrDefault();
            var userContext = GetUserContext(loginId);
            if (userContext == null)
            {
                AddLoginLog(loginDb, username, password, clientInfo, null);
                return (null, "wrong credentials");
            }
            AddLoginLog(loginDb, username, password, clientInfo, loginId);

            // authSession starts as null, so the branch below always runs and each password login
            // adds a new session row rather than reusing one for the same client.
            Service.Models.AppDbContext.AuthSession authSession = null;
            if (authSession == null)
            {
                authSession = new Service.Models.AppDbContext.AuthSession()
                {
                    DateCreated = DateTime.Now,
                    LoginId = loginId,
                    Fingerprint = clientInfo.Fingerprint,
                    Ip = clientInfo.IP,
                    UserAgent = clientInfo.UserAgent,
                };
                loginDb.AuthSessions.Add(authSession);
            }
            authSession.RefreshToken = Guid.NewGuid();
            authSession.DateUpdated = DateTime.Now;
            // isRemember only chooses which configured lifetime applies; the lifetime is counted
            // in minutes from DateUpdated.
            if (isRemember)
            {
                authSession.RefreshTokenExpirationTimeMinutes = AppSettings.RefreshTokenExpirationTimeWhenRememberMinutes;
            }
            else
            {
                authSession.RefreshTokenExpirationTimeMinutes = AppSettings.RefreshTokenExpirationTimeMinutes;
            }
            // Saving first gives the new session its database Id, which Auth(AuthSession) needs to
            // keep this row when other sessions are deleted.
            loginDb.SaveChanges();
            return (Auth(authSession), "");

        }

        /// <summary>
        /// Refresh path: the session is found by its current refresh token, optionally rejected if
        /// the fingerprint or user agent changed, checked for expiry, then given a new token so the
        /// old one no longer matches any row.
        /// </summary>
        public Core.Models.AuthPack? Auth(Guid refreshToken, ClientMetaData clientInfo)
        {
            var loginDb = GetAppDbContext();
            var authSession = loginDb.AuthSessions.FirstOrDefault(x => x.RefreshToken == refreshToken);
            if (authSession == null)
            {
                return null;
            }
            if (AppSettings.IsInvalidateOnChangeFingerPrint && authSession.Fingerprint != clientInfo.Fingerprint)
            {
                return null;
            }
            if (AppSettings.IsInvalidateOnChangeUserAgent && authSession.UserAgent != clientInfo.UserAgent)
            {
                return null;
            }
            // Example: updated at 10:00 with a 60-minute lifetime and checked at 10:59:59.5, 0.5
            // seconds remain, which is below 1, so the refresh is refused.
            var SecondsLeft = authSession.DateUpdated.AddMinutes(authSession.RefreshTokenExpirationTimeMinutes) - DateTime.Now;
            if (SecondsLeft.TotalSeconds < 1)
            {
                return null;
            }
            authSession.RefreshToken = Guid.NewGuid();
            // Resetting DateUpdated restarts the full stored lifetime from now.
            authSession.DateUpdated = DateTime.Now;
            loginDb.SaveChanges();
            return Auth(authSession);
        }

        /// <summary>
        /// No credential is checked here: the login id alone is enough. The row matching login,
        /// fingerprint and user agent is reused, otherwise one is created, and the non-remember
        /// lifetime is applied.
        /// </summary>
        public Core.Models.AuthPack? Auth(int loginId, ClientMetaData clientInfo)
        {
            var loginDb = GetAppDbContext();
            var userContext = GetUserContext(loginId);
            if (userContext == null)
            {
                return null;
            }
            // Matching on fingerprint and user agent lets a returning client keep its row while
            // its refresh token is rotated.
            var authSession = loginDb.AuthSessions.Where(x => x.LoginId == loginId && x.Fingerprint == clientInfo.Fingerprint && x.UserAgent == clientInfo.UserAgent).FirstOrDefault();
            if (authSession == null)
            {
                authSession = new Service.Models.AppDbContext.AuthSession()
                {
                    DateCreated = DateTime.Now,
                    LoginId = loginId,
                    Fingerprint = clientInfo.Fingerprint,
                    Ip = clientInfo.IP,
                    UserAgent = clientInfo.UserAgent,
                };
                loginDb.AuthSessions.Add(authSession);
            }
            authSession.RefreshToken = Guid.NewGuid();
            authSession.DateUpdated = DateTime.Now;
            authSession.RefreshTokenExpirationTimeMinutes = this.AppSettings.RefreshTokenExpirationTimeMinutes;
            loginDb.SaveChanges();
            return Auth(authSession);
        }

        /// <summary>
        /// An unknown refresh token changes nothing. With isUnAuthAll, every session of the token's
        /// login is removed, not only this one.
        /// </summary>
        public void UnAuth(Guid refreshToken, bool isUnAuthAll = false)
        {
            var loginDb = GetAppDbContext();
            var session = loginDb.AuthSessions.FirstOrDefault(x => x.RefreshToken == refreshToken);
            if (session != null)
            {
                if (isUnAuthAll)
                {
                    loginDb.AuthSessions.RemoveRange(loginDb.AuthSessions.Where(x => x.LoginId == session.LoginId));
                }
                else
                {
                    loginDb.AuthSessions.Remove(session);
                }
                loginDb.SaveChanges();
                lock (UserContexts)
                {
                    // The cached context is evicted even when other sessions of the login remain;
                    // the next GetUserContext rebuilds it.
                    UserContexts.Remove(session.LoginId);
                }
            }
        }

        /// <summary>
        /// Shared final step of every login path: it resolves the cached user context, optionally
        /// prunes other sessions, and signs a JWT whose lifetime is counted from now in UTC.
        /// </summary>
        private Core.Models.AuthPack? Auth(Service.Models.AppDbContext.AuthSession authSession)
        {
            var loginId = authSession.LoginId;
            var userContext = GetUserContext(loginId);
            if (userContext == null)
            {
                return null;
            }
            // In single-session mode, every other session of this login is deleted through a
            // separate context, keyed on this row's saved Id.
            if (!AppSettings.IsMultipleSessionAllowed)
            {
                var context = GetAppDbContext();
                var sessionsToDelete = context.AuthSessions.Where(x => x.LoginId == loginId && x.Id != authSession.Id);
                context.AuthSessions.RemoveRange(sessionsToDelete);
                context.SaveChanges();
            }
            var userJwt = userContext.UserJwt;
            var tokenHandler = new JwtSecurityTokenHandler();
            // The secret's ASCII bytes are the HMAC-SHA256 key, so a validator has to derive the
            // same bytes to accept the token.
            var keyBytes = Encoding.ASCII.GetBytes(AppSettings.SecurityTokenSecret);
            var authClaims = new List<Claim>();
            var minutes = AppSettings.SecurityTokenExpirationTimeMinutes;
            // minutes is passed by ref so the hook can change the access-token lifetime for this
            // user before it is used.
            GetSpecialAccessTokenLifeInMinutes(userContext, ref minutes);
            // Only these two claims go into the token; GetUserContext(JwtSecurityToken) reads the
            // LoginId claim back.
            authClaims.Add(new Claim(JwtClaimTypeCustom.LoginId, userJwt.Id.ToString()));
            authClaims.Add(new Claim(JwtClaimTypeCustom.Login, userJwt.Login));
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(authClaims),
                Expires = DateTime.UtcNow.AddMinutes(minutes),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(keyBytes), SecurityAlgorithms.HmacSha256Signature)
            };
            var token = tokenHandler.CreateToken(tokenDescriptor);
            var accessToken = tokenHandler.WriteToken(token);
            // RefreshExpiresInSeconds is truncated by the long cast: with a 1440-minute lifetime
            // and DateUpdated just set, it comes out just under 86400, i.e. 86399.
            return new Core.Models.AuthPack()
            {
                AccessToken = accessToken,
                RefreshToken = authSession.RefreshToken,
                RefreshExpiresInSeconds = (long)(authSession.DateUpdated.AddMinutes(authSession.RefreshTokenExpirationTimeMinutes) - DateTime.Now).TotalSeconds
            };
        }

        /// <summary>
        /// The salt is a GUID in "N" format, i.e. 32 hex digits with no dashes; the hash and salt
        /// are returned to be stored together.
        /// </summary>
        public static (string pass, string salt) GetPassAndSalt(string password)
        {
            var salt = Guid.NewGuid().ToString("N");
            return (GetPwdSalted(password, salt), salt);
        }

        private static string GetPwdSalted(string password, string salt)
        {
            return GetMD5(salt + password);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes. BitConverter gives pairs like "AB-CD" and removing the dashes
        /// leaves 32 uppercase hex characters.
        /// </summary>
        public static string GetMD5(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                var hashBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
                return BitConverter.ToString(hashBytes).Replace("-", "");
            }
        }

        public int ChangeLoginPass(int loginID, string NewPass)
        {
            return ChangeLoginPass(loginID, NewPass, GetAppDbContext());
        }

        /// <summary>
        /// Returns -1 when no login has the id and 1 after saving. A null context is replaced by a
        /// new one. Sessions and cached contexts are left untouched.
        /// </summary>
        public int ChangeLoginPass(int loginID, string newPass, Service.Models.AppDbContext.AppDbContext? appDbContext)
        {
            var (newPassValue, salt) = GetPassAndSalt(newPass);
            if (appDbContext == null) appDbContext = GetAppDbContext();
            Service.Models.AppDbContext.AuthLogin? targetLogin = appDbContext.AuthLogins.FirstOrDefault(x => x.Id == loginID);
            if (targetLogin == null) return -1;
            targetLogin.PassSalt = salt;
            targetLogin.PassMd5 = newPassValue;
            appDbContext.SaveChanges();
            return 1;
        }

        /// <summary>
        /// Only the cached context is dropped, so the next GetUserContext rebuilds it; session rows
        /// stay.
        /// </summary>
        public void DropOtherContext(int loginID)
        {
            lock (UserContexts) {
                if (UserContexts.ContainsKey(loginID))
                {
                    UserContexts.Remove(loginID);
                }
            }
        }

        void ReadConnectionString(IConfiguration configuration)
        {
            ConnectionStringAppDbContext = configuration.GetConnectionString("AppDbContext");
        }

        private void GetSpecialAccessTokenLifeInMinutes(UserContext userContext, ref int minutes)
        {
        }

        /// <summary>
        /// Joins login, IP, user agent and fingerprint with no separator, so the hash identifies
        /// one client trying one login for the throttle and recent-success checks.
        /// </summary>
        string LoginSummaryHashGet(string login, ClientMetaData clientInfo)
        {
            return GetMD5(login + clientInfo.IP + clientInfo.UserAgent + clientInfo.Fingerprint);
        }

        /// <summary>
        /// Success means a non-null loginId. Level None logs nothing, SuccessOnly skips failures,
        /// FailOnly skips successes, and any other level logs both.
        /// </summary>
        void AddLoginLog(Service.Models.AppDbContext.AppDbContext ctx, string login, string password, ClientMetaData clientInfo, int? loginId)
        {
            bool isSuccess = loginId != null;
            if (this.AppSettings.LoginLogLevel == LoginLogLevel.None)
            {
                return;
            }
            if ((this.AppSettings.LoginLogLevel == LoginLogLevel.SuccessOnly) && !isSuccess)
            {
                return;
            }
            if ((this.AppSettings.LoginLogLevel == LoginLogLevel.FailOnly) && isSuccess)
            {
                return;
            }
            // The password text is kept only for failed attempts and only when
            // LoginLogSensitiveDataEnabled is set; otherwise an empty string is stored.
            ctx.AuthLoginLogs.Add(new Service.Models.AppDbContext.AuthLoginLog()
            {
                DateCreated = DateTime.Now,
                Ip = clientInfo.IP,
                Fingerprint = clientInfo.Fingerprint,
                Login = login,
                LoginId = loginId,
                Password = this.AppSettings.LoginLogSensitiveDataEnabled ? (isSuccess ? "" : password) : "",
                IsSuccess = isSuccess,
                UserAgent = clientInfo.UserAgent,
                LoginFromUrl = clientInfo.Host,
                SummaryHash = LoginSummaryHashGet(login, clientInfo),
            });
            ctx.SaveChanges();
        }

        /// <summary>
        /// Returns false to block the attempt. With level None or a zero timeout the check is
        /// skipped. Failures are counted only if the log level writes them, so under SuccessOnly
        /// the count stays at zero. Example: limit 5 and timeout 15 with five failures in the last
        /// 15 minutes makes the next attempt write a warning and be refused, and later attempts are
        /// refused until that warning is older than 15 minutes.
        /// </summary>
        bool IsCheckLoggingPassed(Service.Models.AppDbContext.AppDbContext ctx, string login, ClientMetaData clientInfo)
        {
            if ((this.AppSettings.LoginLogLevel == LoginLogLevel.None) || (this.AppSettings.LoginInvalidCredentialsTimeoutMinutes == 0))
            {
                return true;
            }
            string hash = LoginSummaryHashGet(login, clientInfo);
            DateTime dateLimit = DateTime.Now.AddMinutes(-this.AppSettings.LoginInvalidCredentialsTimeoutMinutes);
            bool isBanByHash = this.AppSettings.LoginInvalidCredentialsBlockByHashEnabled;
            // A warning matches on login, or also on the client hash when blocking by hash is
            // enabled; any match newer than dateLimit blocks, and only its presence is tested.
            var loginFail = ctx.AuthLoginLogWarnings
                    .Where(x => ( ((isBanByHash && (hash == x.SummaryHash)) || (x.Login ==login)) && (x.DateCreated > dateLimit)))
                    .OrderByDescending(x => x.Id)
                    .LastOrDefault();
            if (loginFail != null)
            {
                return false;
            }
            // A client with a recent success skips the failure count, but only after the warning
            // check above has passed.
            if (IsAllowUserWhichWasSuccessBefore(ctx, login, clientInfo))
            {
                return true;
            }
            int cnt = ctx.AuthLoginLogs
                    .Where(x => x.Login == login && !x.IsSuccess && x.DateCreated > dateLimit).Count();
            if (cnt >= this.AppSettings.LoginInvalidCredentialsLimit)
            {
                ctx.AuthLoginLogWarnings.Add(new Service.Models.AppDbContext.AuthLoginLogWarning()
                {
                    DateCreated = DateTime.Now,
                    Login = login,
                    SummaryHash = hash,
                });
                ctx.SaveChanges();
                return false;
            }
            return true;
        }

        /// <summary>
        /// With a setting of 24, a success from the same login and client hash in the last 24 hours
        /// lets the attempt bypass the failure limit. A setting of 0, or the login equal to
        /// LoginSA, turns the bypass off.
        /// </summary>
        bool IsAllowUserWhichWasSuccessBefore(Service.Models.AppDbContext.AppDbContext ctx, string login, ClientMetaData clientInfo)
        {
            int cnt = this.AppSettings.LoginInvalidCredentialsAllowExtraTryWhenLastSuccessForLastHours;
            if ((cnt == 0) || (login == this.AppSettings.LoginSA))
            {
                return false;
            }
            var dateLimit = DateTime.Now.AddHours(-cnt);
            string hash = LoginSummaryHashGet(login, clientInfo);
            var checkItem = ctx.AuthLoginLogs
                    .Where(x => x.Login == login && x.IsSuccess && (x.DateCreated >= dateLimit) && x.SummaryHash == hash)
                    .OrderByDescending(x => x.Id)
                    .LastOrDefault();
            if (checkItem != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An unknown key yields login id 0 and returns null; otherwise login proceeds as Auth(int)
        /// without a password.
        /// </summary>
        public AuthPack? AuthByApiKey(Guid apiKey, ClientMetaData clientInfo)
        {
            var loginDb = GetAppDbContext();
            int loginId = loginDb.AuthApiKeys.Where(x => x.Key == apiKey).Select(x => x.LoginId).FirstOrDefault();
            if (loginId < 1)
            {
                return null;
            }
            return Auth(loginId, clientInfo);
        }

        public AuthPack? AuthWindows(string username, string password, ClientMetaData clientInfo)
        {
            var loginDb = GetAppDbContext();
            int loginId = loginDb.AuthLogins.Where(x => x.Login.ToLower() == username.ToLower()).Select(x => x.Id).FirstOrDefault();
            if (loginId < 1)
            {
                return null;
            }
            string[] usernameParts = username.Split('\\');
            if (usernameParts.Length < 2)
            {
                return null;
            }
            string domain = usernameParts[0];
            // The helper checks the Windows credentials; null means they were rejected.
            Service.Core.Models.AuthWindowsUser authWindowsUser = Service.Utils.AuthWindowsHelper.GetUser(username, password, domain);
            if (authWindowsUser == null)
            {
                return null;
            }

            var userContext = GetUserContext(loginId);
            if (userContext == null)
            {
                return null;
            }
            // The session is reused or created just as in Auth(int).
            Service.Models.AppDbContext.AuthSession authSession = loginDb.AuthSessions.Where(x => x.LoginId == loginId && x.Fingerprint == clientInfo.Fingerprint && x.UserAgent == clientInfo.UserAgent).FirstOrDefault();
            if (authSession == null)
            {
                authSession = new Service.Models.AppDbContext.AuthSession()
                {
                    DateCreated = DateTime.Now,
                    LoginId = loginId,
                    Fingerprint = clientInfo.Fingerprint,
                    Ip = clientInfo.IP,
                    UserAgent = clientInfo.UserAgent,
                };
                loginDb.AuthSessions.Add(authSession);
            }
            authSession.RefreshToken = Guid.NewGuid();
            authSession.DateUpdated = DateTime.Now;
            authSession.RefreshTokenExpirationTimeMinutes = this.AppSettings.RefreshTokenExpirationTimeMinutes;
            loginDb.SaveChanges();
            return Auth(authSession);
        }


        /// <summary>
        /// EnsureCreated returns true only when it has just created the database, and it adds no
        /// tables to one that already exists, so existing databases go to CheckForManualDbChanges
        /// instead.
        /// </summary>
        void CheckDatabase(IConfiguration configuration)
		{
            Service.Models.AppDbContext.AppDbContext ctx = GetAppDbContext();
            bool targetDatabaseWasCreated = ctx.Database.EnsureCreated();
            if (targetDatabaseWasCreated)
			{
                Console.WriteLine("[UserService] CheckDatabase: DataBase has been created");
                CreateDatabaseStoredProcedures(configuration);
                return;
            }
            Console.WriteLine("[UserService] CheckDatabase: DataBase exists. No action applied");
            CheckForManualDbChanges(configuration);
        }
    }
}
