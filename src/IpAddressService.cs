using System.Net.NetworkInformation;
using System.Net.Sockets;

/// <summary>
/// IP-адрес этого сервера: первый IPv4-адрес работающего сетевого интерфейса, кроме loopback (внешние сервисы не вызываются)
/// </summary>
public class IpAddressService : IIpAddressService
{
    /// <summary>
    /// Returns null when no up, non-loopback interface has an IPv4 address, so IPv6-only hosts get
    /// null; with several candidates, interface enumeration order decides.
    /// </summary>
    public string GetCurrentIpAddress() =>
        NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .SelectMany(n => n.GetIPProperties().UnicastAddresses)
            .Select(a => a.Address)
            .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !System.Net.IPAddress.IsLoopback(a))
            ?.ToString();
}
