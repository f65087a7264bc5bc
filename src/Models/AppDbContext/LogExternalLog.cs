/*
 * Records an external log entry with a required type id and login id, a creation time, a comment,
 * and references to its type and login.
 */
using System;

namespace Service.Models.AppDbContext;

public class LogExternalLog
{
    public int Id { get; set; }

    public int LogTypeId { get; set; }

    public int LoginId { get; set; }

    public DateTime DateCreated { get; set; }

    public string Comment { get; set; }

    public virtual LogExternalLogType LogType { get; set; }

    public virtual AuthLogin Login { get; set; }
}
