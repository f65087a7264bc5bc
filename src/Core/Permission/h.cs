namespace Service.Core.Permission;

/// <summary>
/// Тело ответа 401/403
/// </summary>
public class h<T>
{
    public T Message { get; }

    public h(T message) => Message = message;
}
