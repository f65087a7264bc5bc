/*
 * A POST handshake open to any role: the client posts its time zone offset, which is stored on the
 * user context, and the service's own offset is returned.
 */
using Service.Core.Permission;
using Service.Core.Storage;
using Microsoft.AspNetCore.Mvc;

namespace Service.Controllers
{
    [Permission(Role.Any)]
    public class ServiceTimeZoneController : ApiController
    {
        public ServiceTimeZoneController(UserService userService) : base(userService) { }

        [HttpPost]
        public double Handshake([FromBody] int clientTzOffset)
        {
            UserContext.TimeZoneOffset = clientTzOffset;

            return UserContext.ServiceTimzoneOffset;
        }
    }
}
