/*
 * Serves a health check open to anonymous callers, the library list for the caller's owner, and
 * the set of accessible modules worked out from that owner's stored version number. Each data call
 * passes UserContext.OwnerID to a database routine, so results depend on the signed-in user.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Service.Controllers.Web.Base.Models;
using Service.Core.Storage;
using Service.Models;
using Service.Utils.License;
using Swashbuckle.AspNetCore.Annotations;
using AppDbContext = Service.Models.AppDbContext;

namespace Service.Controllers.Web.Base
{
    public class CommonController : ApiController
    {
        public CommonController(UserService s) : base(s) { }

        /// <summary>
        /// Проверить доступность веб-сервиса
        /// </summary>
        [AllowAnonymous]
        [HttpGet, Route("IsServerAlive")]
        [SwaggerOperation(Summary = "Проверить доступность веб-сервиса")]
        public bool IsServerAlive()
        {
            return true;
        }

        /// <summary>
        /// Получить список библиотек
        /// </summary>
        /// <returns>Список библиотек</returns>
        [HttpGet, Route("Libraries")]
        [SwaggerOperation(Summary = "Получить список библиотек")]
        public List<AppDbContext.WebLibrariesGet_Result> Libraries_Get()
        {
            return AppDbContext.WebLibrariesGet(UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Получить текущую лицензию
        /// </summary>
        /// <returns>Класс доступных модулей</returns>
        [HttpGet, Route("License")]
        [SwaggerOperation(Summary = "Получить текущую лицензию")]
        public ModulesAccessDTO License_Get()
        {
            // Only the first returned row is read; the result is null when there are no rows or
            // that row's Version is null.
            var version = AppDbContext.WebVersionGet(UserContext.OwnerID).FirstOrDefault()?.Version;
            if (!version.HasValue)
            {
                // Without a version, CheckVersion is skipped and a default-constructed DTO is
                // returned.
                return new ModulesAccessDTO();
            }
            // VersionWorker maps the version and owner to the module access result.
            var modules = VersionWorker.CheckVersion(version.Value, UserContext.OwnerID);
            return modules;
        }
    }
}
