using Service.Utils;
using Service.Core.Logging;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;

namespace Service.Core.Storage
{
    public partial class UserService
    {
        [JsStatic]
        public static readonly HashSet<Permission.Role> RolesWithSub = [];

        private void CheckForManualDbChanges(IConfiguration configuration)
        {
            _ = GetAppDbContext();
        }
    }
}
