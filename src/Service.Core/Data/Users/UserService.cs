/*
 * Runs database setup for the user service. Every .sql file in the Sql folder under the
 * application base directory is executed in sorted path order over one opened connection, and each
 * file name is logged after it runs.
 */
using Service.Utils;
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

        private void CreateDatabaseStoredProcedures(IConfiguration configuration)
        {
            using var ctx = GetAppDbContext();
            var connection = ctx.Database.GetDbConnection();
            connection.Open();
            // Sorted order lets a script depend on objects created by earlier ones. An exception
            // from any script ends the loop, so later files do not run.
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Sql"), "*.sql").Order())
            {
                using var command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(file);
                command.ExecuteNonQuery();
                Console.WriteLine("[UserService] CreateDatabaseStoredProcedures: " + Path.GetFileName(file));
            }
        }
    }
}
