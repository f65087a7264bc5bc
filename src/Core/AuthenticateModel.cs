/*
 * Holds a login, a password and a remember-me flag as plain settable properties.
 */
namespace Service.Core.Models
{
    public class AuthenticateModel
    {
        public string Login { get; set; }
        public string Pass { get; set; }
        public bool IsRememberMe { get; set; }
    }
}
