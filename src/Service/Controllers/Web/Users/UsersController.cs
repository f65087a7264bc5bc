/*
 * Serves the api/Users endpoints for reading users, role types and per-user module access, and for
 * writing those access flags, all through AppDbContext calls. Reads are open to any role, while
 * both access-writing actions additionally require Role.Администратор. Before writing, each writer
 * confirms that the target login appears in the unfiltered, unpaged login list for
 * UserContext.OwnerID, and returns false without changes if it does not. Post and Put are
 * identical and write all fourteen flags in one WebLoginAccessModify call.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;
using Service.Core.Storage;
using Service.Core;
using Service.Models;
using Service.Utils;
using Service.Core.Permission;
using Swashbuckle.AspNetCore.Annotations;
using Service.Controllers.Web.Users.Models;
using AppDbContext = Service.Models.AppDbContext;

namespace Service.Controllers.Web.Users
{
    /// <summary>
    /// Role.Any at class level is narrowed per action by the extra Permission attributes on
    /// Access_Post and Access_Put.
    /// </summary>
    [Permission(Role.Any)]
    [Route("api/Users")]
    public class UsersController : ApiController
    {

        public UsersController(UserService userService) : base(userService)
        {

        }

        [HttpGet]
        [Route("ModulesAccess")]
        [SwaggerOperation(Summary = "Получить доступ к модулям для пользователя")]
        public List<AppDbContext.WebLoginAccessGet_Result> ModulesAccessGet(int? loginID)
        {
            // loginID is passed directly, with no owner argument and no check that the login
            // belongs to the caller's owner.
            return AppDbContext.WebLoginAccessGet(loginID).ToList();
        }

        [HttpGet]
        [Route("RoleTypes")]
        [SwaggerOperation(Summary = "Получить роли пользователей")]
        public List<AppDbContext.WebRoleTypesGet_Result> RoleTypes_Get()
        {
            return AppDbContext.WebRoleTypesGet().ToList();
        }

        [HttpGet]
        [SwaggerOperation(Summary = "Получить список пользователей")]
        public List<AppDbContext.WebLoginsGet_Result> List_Get(
               string searchString,
               int? sortID,
               int? filterID,
               int? sortDirection,
               int? rowsOnPage, int? rowsOffset)
        {
            // Arguments go in the order owner, search, sortID, sortDirection, filterID, page size,
            // offset, which differs from this method's own parameter order; keep that order when
            // editing.
            return AppDbContext.WebLoginsGet(UserContext.OwnerID,
                                             searchString,
                                             sortID,
                                             sortDirection,
                                             filterID,
                                             rowsOnPage,
                                             rowsOffset).ToList();
        }

        [HttpPost]
        [Route("Access")]
        [Permission(Role.Администратор)]
        [SwaggerOperation(Summary = "Добавить права пользователя на доступ к модулям")]
        public bool Access_Post([FromBody] LoginAccessDTO access)
        {
            // Every filter, sort and paging argument is null so the whole owner login list is
            // fetched, then LoginID is looked for in it; a login outside the owner makes the
            // method return false.
            if (!AppDbContext.WebLoginsGet(UserContext.OwnerID, null, null, null, null, null, null).Any(x => x.ID == access.LoginID))
                return false;
            // All fourteen flags are sent at once, so any flag left unset in the DTO is written
            // with its default value rather than being left unchanged.
            AppDbContext.WebLoginAccessModify(access.LoginID,
                                              access.IsViewMonitoring,
                                              access.IsViewEAS,
                                              access.IsViewSafeKeepers,
                                              access.IsViewStations,
                                              access.IsViewSmartShelves,
                                              access.IsViewDesktopReaders,
                                              access.IsViewACS,
                                              access.IsViewLibrarian,
                                              access.IsViewBookKeeping,
                                              access.IsViewReports,
                                              access.IsViewKPIAnalytic,
                                              access.isViewFaceDetect,
                                              access.IsViewUsers,
                                              access.IsViewSettings
                                              );
            return true;
        }

        [HttpPut]
        [Route("Access")]
        [Permission(Role.Администратор)]
        [SwaggerOperation(Summary = "Редактировать права пользователя на доступ к модулям")]
        public bool Access_Put([FromBody] LoginAccessDTO access)
        {
            // Same ownership check as Access_Post: the full owner login list must contain
            // access.LoginID.
            if (!AppDbContext.WebLoginsGet(UserContext.OwnerID, null, null, null, null, null, null).Any(x => x.ID == access.LoginID))
                return false;
            // Identical call to Access_Post, so both verbs fully overwrite the login's module
            // access.
            AppDbContext.WebLoginAccessModify(access.LoginID,
                                  access.IsViewMonitoring,
                                  access.IsViewEAS,
                                  access.IsViewSafeKeepers,
                                  access.IsViewStations,
                                  access.IsViewSmartShelves,
                                  access.IsViewDesktopReaders,
                                  access.IsViewACS,
                                  access.IsViewLibrarian,
                                  access.IsViewBookKeeping,
                                  access.IsViewReports,
                                  access.IsViewKPIAnalytic,
                                  access.isViewFaceDetect,
                                  access.IsViewUsers,
                                  access.IsViewSettings
                                  );
            return true;
        }
    }

}
