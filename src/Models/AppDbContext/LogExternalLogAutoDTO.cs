/*
 * Converts the five scalar fields of a LogExternalLog to and from this flat form through implicit
 * operators; null converts to null.
 */
using System;

namespace Service.Models.AppDbContext;

public class LogExternalLogAutoDTO
{
    public int Id { get; set; }

    public int LogTypeId { get; set; }

    public int LoginId { get; set; }

    public DateTime DateCreated { get; set; }

    public string Comment { get; set; }

    /// <summary>
    /// The LogType and Login objects are not read, so the DTO carries only LogTypeId and LoginId,
    /// and showing a type name needs a separate LogExternalLogType.
    /// </summary>
    public static implicit operator LogExternalLogAutoDTO(LogExternalLog entity)
    {
        if (entity == null)
            return null;

        return new LogExternalLogAutoDTO
        {
            Id = entity.Id,
            LogTypeId = entity.LogTypeId,
            LoginId = entity.LoginId,
            DateCreated = entity.DateCreated,
            Comment = entity.Comment
        };
    }

    /// <summary>
    /// The rebuilt entity has null LogType and Login references.
    /// </summary>
    public static implicit operator LogExternalLog(LogExternalLogAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new LogExternalLog
        {
            Id = entity.Id,
            LogTypeId = entity.LogTypeId,
            LoginId = entity.LoginId,
            DateCreated = entity.DateCreated,
            Comment = entity.Comment
        };
    }
}
