/// <summary>
/// Сервис для работы с IP-адресами
/// </summary>
public interface IIpAddressService
{
    /// <summary>
    /// Получить публичный IP-адрес текущего сервера
    /// </summary>
    /// <returns>Публичный IP-адрес или null, если не удалось получить</returns>
    string GetCurrentIpAddress();
}
