/*
 * Names a log type and ties it to a module by ModuleId; LogExternalLogs starts as an empty list of
 * the entries of this type.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class LogExternalLogType
{
    public int Id { get; set; }

    public string Name { get; set; }

    public int ModuleId { get; set; }

    public virtual ICollection<LogExternalLog> LogExternalLogs { get; set; } = new List<LogExternalLog>();
}
