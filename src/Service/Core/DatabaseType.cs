/*
 * Names the supported database engines; Unknown is first, so it is the default value.
 */
namespace Service.Core
{
    public enum DatabaseType
    {
        Unknown,
        MSSQL,
        PostgreSQL,
    }
}
