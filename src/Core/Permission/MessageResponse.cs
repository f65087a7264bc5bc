namespace Service.Core.Permission;

/// <summary>
/// Тело ответа 401/403
/// </summary>
public class MessageResponse<T>
{
    /// <summary>
    /// Get-only, so it is set once in the constructor and can't change afterwards.
    /// </summary>
    public T Message { get; }

    public MessageResponse(T message) => Message = message;
}
