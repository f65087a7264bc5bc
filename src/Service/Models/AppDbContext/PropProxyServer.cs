/*
 * Per-login proxy settings in which every field but LoginId and Login is nullable: the use and
 * auth flags, address, port, login and password.
 */
namespace Service.Models.AppDbContext;

public partial class PropProxyServer
{
    public int LoginId { get; set; }

    public bool? IsUseProxy { get; set; }

    public string? ProxyAddress { get; set; }

    public int? ProxyPort { get; set; }

    public bool? IsAuthRequired { get; set; }

    public string? ProxyLogin { get; set; }

    public string? ProxyPassword { get; set; }

    public virtual AuthLogin Login { get; set; } = null!;
}
