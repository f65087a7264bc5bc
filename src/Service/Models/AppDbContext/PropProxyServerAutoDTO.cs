/*
 * Maps PropProxyServer to and from a DTO of its seven scalar fields, leaving the Login reference
 * out. The implicit operators return null for null and copy each field into a new object.
 */
namespace Service.Models.AppDbContext
{
    public class PropProxyServerAutoDTO
    {
        public int LoginId { get; set; }
        /// <summary>
        /// IsUseProxy and IsAuthRequired are nullable bools, so the three states true, false and
        /// null all survive a round trip; a null is not read as false here.
        /// </summary>
        public bool? IsUseProxy { get; set; }
        public string? ProxyAddress { get; set; }
        public int? ProxyPort { get; set; }
        public bool? IsAuthRequired { get; set; }
        public string? ProxyLogin { get; set; }
        public string? ProxyPassword { get; set; }
        public static implicit operator PropProxyServerAutoDTO(PropProxyServer entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new PropProxyServerAutoDTO
            {
                LoginId = entity.LoginId,
                IsUseProxy = entity.IsUseProxy,
                ProxyAddress = entity.ProxyAddress,
                ProxyPort = entity.ProxyPort,
                IsAuthRequired = entity.IsAuthRequired,
                ProxyLogin = entity.ProxyLogin,
                ProxyPassword = entity.ProxyPassword,
            };
        }

        /// <summary>
        /// The PropProxyServer built here has Login null from its initializer.
        /// </summary>
        public static implicit operator PropProxyServer(PropProxyServerAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new PropProxyServer
            {
                LoginId = entity.LoginId,
                IsUseProxy = entity.IsUseProxy,
                ProxyAddress = entity.ProxyAddress,
                ProxyPort = entity.ProxyPort,
                IsAuthRequired = entity.IsAuthRequired,
                ProxyLogin = entity.ProxyLogin,
                ProxyPassword = entity.ProxyPassword,
            };
        }
    }
}
