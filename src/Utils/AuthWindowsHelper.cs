/*
 * Checks a user name and password against a Windows domain, then finds that account. It copies the
 * account's status, names, e-mail and Guid into an AuthWindowsUser. A null result means either
 * step failed.
 */
using System.DirectoryServices.AccountManagement;
using Service.Core.Models;

namespace Service.Utils
{
    /// <summary>
    /// Вход через домен Windows (Active Directory)
    /// </summary>
    public static class AuthWindowsHelper
    {
        public static AuthWindowsUser GetUser(string username, string password, string domain)
        {
            using var context = new PrincipalContext(ContextType.Domain, domain);
            if (!context.ValidateCredentials(username, password))
            {
                return null;
            }
            // Credentials can pass validation while the identity lookup still finds nothing, which
            // gives the second null return.
            using var user = UserPrincipal.FindByIdentity(context, username);
            if (user == null)
            {
                return null;
            }
            return new AuthWindowsUser(user.Enabled, user.LastLogon, user.DisplayName, user.GivenName, user.MiddleName,
                user.Surname, user.SamAccountName, user.UserPrincipalName, user.EmailAddress, user.Guid);
        }
    }
}
