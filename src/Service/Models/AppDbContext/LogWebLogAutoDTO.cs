/*
 * Carries the values of a LogWebLog record in a flat object and converts between the two types in
 * both directions through implicit operators, so either type can be assigned to the other without
 * a cast. Each direction builds a new object and copies the values field by field. A null source
 * yields null rather than an exception.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class LogWebLogAutoDTO
{
    public long Id { get; set; }

    public int? LoginId { get; set; }

    public string? Request { get; set; }

    public string? RequestJson { get; set; }

    /// <summary>
    /// The null! initializer only silences the compiler's nullable warning, so a freshly
    /// constructed instance still holds null here until a value is assigned or copied in.
    /// </summary>
    public string Response { get; set; } = null!;

    public string? ResponseJson { get; set; }

    public DateTime DateCreated { get; set; }

    public DateTime? DateFinish { get; set; }

    public Guid OwnerId { get; set; }

    public bool IsException { get; set; }

    public string? IpAddress { get; set; }
    public static implicit operator LogWebLogAutoDTO(LogWebLog entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new LogWebLogAutoDTO
        {
            Id = entity.Id,
            LoginId = entity.LoginId,
            Request = entity.Request,
            RequestJson = entity.RequestJson,
            Response = entity.Response,
            ResponseJson = entity.ResponseJson,
            DateCreated = entity.DateCreated,
            DateFinish = entity.DateFinish,
            OwnerId = entity.OwnerId,
            IsException = entity.IsException,
            IpAddress = entity.IpAddress,
        };
    }


    /// <summary>
    /// This is the reverse of the conversion above. The new LogWebLog is filled through an object
    /// initializer, so any member it has beyond those named here keeps its own default value.
    /// </summary>
    public static implicit operator LogWebLog(LogWebLogAutoDTO entity)
    {
        if (entity == null)
        {
            return null;
        }

        return new LogWebLog
        {
            Id = entity.Id,
            LoginId = entity.LoginId,
            Request = entity.Request,
            RequestJson = entity.RequestJson,
            Response = entity.Response,
            ResponseJson = entity.ResponseJson,
            DateCreated = entity.DateCreated,
            DateFinish = entity.DateFinish,
            OwnerId = entity.OwnerId,
            IsException = entity.IsException,
            IpAddress = entity.IpAddress,
        };
    }
}
