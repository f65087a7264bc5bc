/*
 * Base for API controllers. It holds the injected UserService and builds two values lazily,
 * caching each for the life of the controller instance: a database context taken from the service,
 * and the caller's UserContext read from the current HttpContext.
 */
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models;
using Service.Models.AppDbContext;
using Microsoft.AspNetCore.Mvc;

namespace Service.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    public class ApiController : ControllerBase
    {
        private AppDbContext _AppDbContext;

        protected readonly UserService _UserService;
        /// <summary>
        /// Created on first access only, so actions that never touch the database never call
        /// GetAppDbContext.
        /// </summary>
        protected AppDbContext AppDbContext { get { if (_AppDbContext == null) _AppDbContext = _UserService.GetAppDbContext(); return _AppDbContext; } }

        private UserContext _UserContext;
        protected UserContext UserContext { get { if (_UserContext == null) _UserContext = UserService.UserContextRead(HttpContext); return _UserContext; } }

        public ApiController(UserService userService)
        {
            _UserService = userService;
        }
    }
}
