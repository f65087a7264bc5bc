/*
 * Holds two plain models: ClientMetaData takes a snapshot of who sent an HTTP request, and
 * AuthWindowsUser carries account fields whose constructor turns null strings into empty ones, so
 * Equals can compare them with ==.
 */
using System.DirectoryServices.AccountManagement;
using Microsoft.AspNetCore.Http;
using System.DirectoryServices.AccountManagement;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace Service.Core.Models
{
    public class ClientMetaData
    {
        public string UserAgent { get; set; } = string.Empty;
        public string Fingerprint { get; set; } = string.Empty;
        public string IP { get; set; } = string.Empty;
        public string Host { get; set; } = string.Empty;

        /// <summary>
        /// Fills in the user agent, the remote IP as text and the host from the request.
        /// Fingerprint is not set here and keeps its empty default.
        /// </summary>
        public ClientMetaData(HttpContext httpContext)
        {
            UserAgent = httpContext.Request.Headers.UserAgent;
            // Reading the header gives null when the request has no User-Agent header, so the
            // value is set to an empty string like the other fields.
            if (UserAgent == null) UserAgent = "";
            IP = httpContext.Connection.RemoteIpAddress.ToString();
            // HostString.Host gives only the host name, without the port.
            Host = httpContext.Request.Host.Host;
        }
    }

    public class AuthWindowsUser : IEquatable<AuthWindowsUser>
    {
        public bool IsSelected { get; set; }

        public bool? Enabled { get; set; } // if modified - Bringing all data from AD

        public DateTime? LastLogon { get; set; } // if modified - Bringing all data from AD

        public string DisplayName { get; set; }

        public string GivenName //first name
        { get; set; }

        public string MiddleName { get; set; }
        public string Surname //last name
        { get; set; }

        public string SamAccountName { get; set; }
        public string UserPrincipalName { get; set; }
        public string Email { get; set; } // if modified - Only Save to DB
        public Guid? UserGuid { get; set; }

        /// <summary>
        /// IsSelected always starts as false. Enabled, LastLogon and UserGuid are kept as given,
        /// null included, while every string argument passes through EmptyIfNull.
        /// </summary>
        public AuthWindowsUser(bool? enabled, DateTime? lastLogon, string displayName, string givenName,
            string middleName, string surname, string accountname, string principalName, string email,
            Guid? userGuid)
        {
            IsSelected = false;
            Enabled = enabled;
            LastLogon = lastLogon;
            DisplayName = EmptyIfNull(displayName);
            GivenName = EmptyIfNull(givenName);
            MiddleName = EmptyIfNull(middleName);
            Surname = EmptyIfNull(surname);
            SamAccountName = EmptyIfNull(accountname);
            UserPrincipalName = EmptyIfNull(principalName);
            Email = EmptyIfNull(email);
            UserGuid = userGuid;
        }

        private string EmptyIfNull(string s)
        {
            if (s == null) return "";
            return s;
        }

        /// <summary>
        /// Equality covers only the seven text fields and UserGuid. IsSelected, Enabled and
        /// LastLogon are ignored, so two entries that differ only in LastLogon count as equal.
        /// </summary>
        public bool Equals(AuthWindowsUser? other)
        {
            bool result = DisplayName == other!.DisplayName &&
                          GivenName == other.GivenName &&
                          MiddleName == other.MiddleName &&
                          Surname == other.Surname &&
                          SamAccountName == other.SamAccountName &&
                          UserPrincipalName == other.UserPrincipalName &&
                   Email == other.Email;
            // The Guid is compared only after all text fields match, and two null Guids count as
            // equal.
            if (result)
            {
                result = UserGuid == other.UserGuid;
            }
            return result;
        }
    }
}
