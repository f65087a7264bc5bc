/*
 * Exposes the account endpoints: password login, session refresh and logout, impersonation by a
 * system administrator, and management of login records and settings. UserService handles the
 * session work and returns an AuthPack, or null on failure. Login records are read and written
 * through the AppDbContext property from the base class. The caller's identity comes from the base
 * UserContext, so each query that takes LoginID or OwnerID acts on the current user's account or
 * owner.
 */
using Service.Models;
using Service.Models.AppDbContext;
using Service.Core;
using Service.Core.Models;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Utils.StampGenerator;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Service.Utils;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using Swashbuckle.AspNetCore.Annotations;
using Service.Controllers.Web.Users.Models;
using Service.Controllers.Web.Base.Models;
using Service.Controllers.Web.Base;

namespace Service.Controllers
{
    public class LoginController : ApiController
    {
        /// <summary>
        /// Holds the same injected instance that the base constructor stores in _UserService.
        /// </summary>
        private readonly UserService UserService;

        public LoginController(UserService userService) : base(userService) => UserService = userService;

        /// <summary>
        /// Получить bearer токен (Basic-auth)
        /// </summary>

        [HttpPost]
        [JsFlatParameters]
        [ProducesResponseType(typeof(AuthPack), 200)]
        [SwaggerOperation(Summary = "Получить bearer токен (Basic-auth)")]
        public IActionResult Authenticate([FromBody] AuthenticateModel model)
        {
            // Wraps the current HttpContext so UserService.Auth receives the caller's request data
            // together with the credentials.
            var context = new ClientMetaData(HttpContext); //user and device info);
            var (pack, reasonFailed) = UserService.Auth(model.Login, model.Pass, model.IsRememberMe, context);
            // A null pack means the credentials were rejected, and reasonFailed from Auth becomes
            // the body of the 401 response.
            if (pack == null)
            {
                return Unauthorized(reasonFailed);
            }
            return Ok(pack);
        }

        /// <summary>
        /// Получить информацию о пользователе
        /// </summary>
        [HttpGet]
        [Route("Info")]
        [SwaggerOperation(Summary = "Получить информацию о пользователе")]
        public List<WebLoginInfoGet_Result> Info()
        {
            // Login and owner both come from the caller's UserContext, and no parameter lets a
            // client choose another account.
            return AppDbContext.WebLoginInfoGet(UserContext.LoginID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить доступ к модулям
        /// </summary>
        [HttpGet]
        [Route("ModulesAccess")]
        [SwaggerOperation(Summary = "Получить доступ к модулям")]
        public List<WebLoginAccessGet_Result> ModulesAccessGet()
        {
            return AppDbContext.WebLoginAccessGet(UserContext.LoginID).ToList();
        }

        /// <summary>
        /// Изменить пароль текущего пользователя пользователя
        /// </summary>

        [HttpPost]
        [Route("ChangePass")]
        [SwaggerOperation(Summary = "Изменить пароль текущего пользователя пользователя")]
        [Permission(Role.Any)]
        public int ChangePass([FromBody] string newPass)
        {
            // Both values come from one GetPassAndSalt call and are written to the same row below.
            var (passMd5, salt) = UserService.GetPassAndSalt(newPass);

            var login = AppDbContext.AuthLogins.Where(x => x.Id == UserContext.LoginId).FirstOrDefault();
            // Returns -1 when the caller's login row is not found, and 1 once the new hash and
            // salt are saved.
            if (login == null)
                return -1;

            login.PassSalt = salt;
            login.PassMd5 = passMd5;
            AppDbContext.SaveChanges();
            return 1;
        }

        /// <summary>
        /// Добавить нового пользователя
        /// </summary>
        [HttpPost]
        [Route("Info")]
        [SwaggerOperation(Summary = "Добавить нового пользователя")]
        public int? Post([FromBody] LoginInfoDTO login)
        {
            // The normalized value is written back into the DTO, so the duplicate check and the
            // stored Login both use it; for example, " Admin " becomes "admin".
            login.Login = login.Login.Trim().ToLower(); // вход сравнивает логин в нижнем регистре
            // Logins are unique only within one owner, and a match for this owner returns -2
            // without creating anything.
            if (AppDbContext.AuthLogins.Any(x => x.Login == login.Login && x.OwnerId == UserContext.OwnerID))
            {
                return -2;
            }
            var (passMd5, salt) = UserService.GetPassAndSalt(login.Password);

            // Blank or whitespace-only names fall back to the placeholder, and non-blank ones are
            // trimmed.
            string firstName = (string.IsNullOrWhiteSpace(login.FirstName) ? "Администратор" : login.FirstName.Trim());
            string secondName = (string.IsNullOrWhiteSpace(login.SecondName) ? "Администратор" : login.SecondName.Trim());
            string lastName = (string.IsNullOrWhiteSpace(login.LastName) ? "Администратор" : login.LastName.Trim());

            DateTime dateNow = DateTime.UtcNow;
            // Expired is set ten years after the UTC creation time, and Stamp takes the next value
            // from StampGenerator on the same context.
            var newLogin = new AuthLogin { OwnerId = UserContext.OwnerID, Login = login.Login.Trim(), PassMd5 = passMd5, PassSalt = salt, FirstName = firstName, SecondName = secondName, LastName = lastName, DateCreated = dateNow, Expired = dateNow.AddYears(10), IsDeleted = false, Stamp = StampGenerator.NextStamp(AppDbContext) };
            AppDbContext.AuthLogins.Add(newLogin);
            // This first save lets the database assign newLogin.Id before the role row that refers
            // to it is added.
            AppDbContext.SaveChanges();

            // RoleTypeID must be supplied for new logins, because .Value is read on it
            // unconditionally.
            AppDbContext.AuthLoginRoles.Add(new AuthLoginRole { LoginId = newLogin.Id, RoleTypeId = login.RoleTypeID!.Value });
            AppDbContext.SaveChanges();

            return newLogin.Id;
        }

        /// <summary>
        /// Редактировать карточку пользователя
        /// </summary>
        [HttpPut]
        [Route("Info")]
        [SwaggerOperation(Summary = "Редактировать карточку пользователя")]
        public int? Put([FromBody] LoginInfoDTO login)
        {
            // The login is matched as sent, without the trimming and lowercasing that Post
            // applies, within the caller's owner; -1 means no match.
            var existingLogin = AppDbContext.AuthLogins.FirstOrDefault(x => x.Login == login.Login && x.OwnerId == UserContext.OwnerID);
            if (existingLogin == null)
            {
                return -1;
            }
            existingLogin.FirstName = (string.IsNullOrWhiteSpace(login.FirstName) ? "Администратор" : login.FirstName.Trim());
            existingLogin.SecondName = (string.IsNullOrWhiteSpace(login.SecondName) ? "Администратор" : login.SecondName.Trim());
            existingLogin.LastName = (string.IsNullOrWhiteSpace(login.LastName) ? "Администратор" : login.LastName.Trim());

            var authRole = AppDbContext.AuthLoginRoles.FirstOrDefault(r => r.LoginId == existingLogin.Id);

            // The role changes only when a role row already exists, and no row is created here, so
            // RoleTypeID is read only in that case.
            if (authRole != null)
            {
                authRole.RoleTypeId = login.RoleTypeID!.Value;
            }
            // A fresh stamp marks the row as changed before the single SaveChanges that commits
            // the names, role and stamp together.
            existingLogin.Stamp = StampGenerator.NextStamp(AppDbContext);

            AppDbContext.SaveChanges();
            return existingLogin.Id;
        }

        /// <summary>
        /// Удалить пользователя
        /// </summary>
        [HttpDelete]
        [Route("Info")]
        [SwaggerOperation(Summary = "Удалить пользователя")]
        public int? Delete([FromBody] LoginInfoDTO login)
        {
            var existingLogin = AppDbContext.AuthLogins.FirstOrDefault(x => x.Login == login.Login && x.OwnerId == UserContext.OwnerID);
            if (existingLogin == null)
            {
                return -1;
            }
            // This is a soft delete: the row stays and is flagged with a new stamp, so the
            // returned ID still refers to an existing record.
            existingLogin.IsDeleted = true;
            existingLogin.Stamp = StampGenerator.NextStamp(AppDbContext);
            AppDbContext.SaveChanges();
            return existingLogin.Id;
        }

        /// <summary>
        /// Получить настройки пользователя
        /// </summary>
        [HttpGet]
        [Route("Settings")]
        [SwaggerOperation(Summary = "Получить настройки пользователя")]
        public SettingsDTO Settings()
        {
            // Each of the five Prop*Get calls takes its first row, or an empty result object when
            // there is none, so no section of SettingsDTO is null.
            var aisSettings = AppDbContext.PropAisGet(UserContext.LoginID, UserContext.OwnerID).FirstOrDefault() ?? new PropAisGet_Result();
            var commonSettings = AppDbContext.PropCommonGet(UserContext.LoginID, UserContext.OwnerID).FirstOrDefault() ?? new PropCommonGet_Result();
            var emailSettings = AppDbContext.PropEmailGet(UserContext.LoginID, UserContext.OwnerID).FirstOrDefault() ?? new PropEmailGet_Result();
            var faceDetectSettings = AppDbContext.PropFaceDetectGet(UserContext.LoginID, UserContext.OwnerID).FirstOrDefault() ?? new PropFaceDetectGet_Result();
            var proxySettings = AppDbContext.PropProxyGet(UserContext.LoginID, UserContext.OwnerID).FirstOrDefault() ?? new PropProxyGet_Result();

            return new SettingsDTO
            {
                AIS = aisSettings,
                Common = commonSettings,
                Email = emailSettings,
                FaceDetect = faceDetectSettings,
                Proxy = proxySettings
            };
        }

        /// <summary>
        /// Обновить сессию пользователя
        /// </summary>
        [HttpPost]
        [Route("Refresh")]
        [SwaggerOperation(Summary = "Обновить сессию пользователя")]
        [AllowAnonymous]
        public AuthPack Refresh([FromBody] Guid? refreshToken)
        {
            // A missing token and a token that Auth rejects both give 400 with a null body; the
            // action is open to anonymous callers, and the token is the only credential it reads.
            if (!refreshToken.HasValue)
            {
                Response.StatusCode = StatusCodes.Status400BadRequest;
                return null;
            }
            var context = new ClientMetaData(HttpContext);
            // This Auth overload takes the refresh token instead of a login and password, and
            // returns only the pack.
            var pack = UserService.Auth(refreshToken.Value, context);
            if (pack == null)
            {
                Response.StatusCode = StatusCodes.Status400BadRequest;
                return null;
            }
            return pack;
        }

        /// <summary>
        /// Закрыть сессию пользователя
        /// </summary>
        [HttpPost]
        [Route("LogOut")]
        [SwaggerOperation(Summary = "Закрыть сессию пользователя")]
        public int LogOut([FromBody] Guid refreshToken)
        {
            // The outcome of UnAuth is not checked, and the action returns 1 for any token.
            UserService.UnAuth(refreshToken, false);
            return 1;
        }

        /// <summary>
        /// Restricted to the SA role, it issues a session for another login once that row is found;
        /// an unknown ID gives 400 with a null body.
        /// </summary>
        [HttpPost]
        [Route("LoginAsById")]
        [Permission(Role.SA)]
        public AuthPack As(int loginID)
        {
            var login = AppDbContext.AuthLogins.Where(x => x.Id == loginID).FirstOrDefault();
            if (login == null)
            {
                Response.StatusCode = StatusCodes.Status400BadRequest;
                return null;
            }

            return LoginAsGenContext(loginID);
        }

        [HttpPost]
        [Route("LoginAsByLogin")]
        [Permission(Role.SA)]
        public AuthPack AsByLogin(string login)
        {
            login = login.ToLower();

            if (login.Length < 1)
                Response.StatusCode = StatusCodes.Status400BadRequest;

            // Both sides are lowercased, so "Admin" matches "admin"; the lookup spans all owners
            // and takes the first match.
            var user = AppDbContext.AuthLogins.Where(x => x.Login.ToLower() == login).FirstOrDefault();
            if (user == null)
            {
                Response.StatusCode = StatusCodes.Status400BadRequest;
                return null;
            }

            return LoginAsGenContext(user.Id);
        }

        /// <summary>
        /// Shared by both impersonation actions, it takes request data from the SA's own request
        /// but issues the pack for loginID through the Auth overload that accepts an ID; a null
        /// pack sets 400 and is returned as is.
        /// </summary>
        [NonAction]
        private AuthPack LoginAsGenContext(int loginID)
        {
            var contextAs = new ClientMetaData(HttpContext);
            var pack = UserService.Auth(loginID, contextAs);
            if (pack == null)
            {
                Response.StatusCode = StatusCodes.Status400BadRequest;
            }
            return pack;
        }
    }
}
