/*
 * Records one login attempt: the name entered, an optional link to a login, the client IP, source
 * URL, user agent and fingerprint, whether it succeeded, and a summary hash. AuthLoginLogAutoDTO
 * copies all twelve properties either way through implicit operators that return null for null
 * input. There are no navigation properties, so a round trip loses nothing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AuthLoginLog {
        /// <summary>
        /// Id is a long rather than an int, which allows more rows than the int keys used by most
        /// other types here.
        /// </summary>
        public long Id { get; set; }
        public string Login { get; set; }
        /// <summary>
        /// Nullable, unlike LoginId on AuthApiKey or AuthSession, so a row can be stored with no
        /// login linked while Login still holds the entered text.
        /// </summary>
        public int? LoginId { get; set; }
        public string Password { get; set; }
        public DateTime DateCreated { get; set; }
        public string Ip { get; set; }
        public string LoginFromUrl { get; set; }
        public string UserAgent { get; set; }
        public string Fingerprint { get; set; }
        public bool IsSuccess { get; set; }
        /// <summary>
        /// The same property name appears on AuthLoginLogWarning next to Login, but no key or
        /// navigation in these types ties the two together.
        /// </summary>
        public string SummaryHash { get; set; }
        /// <summary>
        /// DateCreated is non-nullable while CreatedAt may be null. Both are copied unchanged by
        /// the conversions.
        /// </summary>
        public DateTime? CreatedAt { get; set; }
    }

    public class AuthLoginLogAutoDTO {        
        public long Id { get; set; }
        public string Login { get; set; }
        public int? LoginId { get; set; }
        public string Password { get; set; }
        public DateTime DateCreated { get; set; }
        public string Ip { get; set; }
        public string LoginFromUrl { get; set; }
        public string UserAgent { get; set; }
        public string Fingerprint { get; set; }
        public bool IsSuccess { get; set; }
        public string SummaryHash { get; set; }
        public DateTime? CreatedAt { get; set; }
        public static implicit operator AuthLoginLogAutoDTO(AuthLoginLog entity) {
            if (entity == null) { return null; }
            return new AuthLoginLogAutoDTO() { 
                    Id= entity.Id, 
                    Login= entity.Login, 
                    LoginId= entity.LoginId, 
                    Password= entity.Password, 
                    DateCreated= entity.DateCreated, 
                    Ip= entity.Ip, 
                    LoginFromUrl= entity.LoginFromUrl, 
                    UserAgent= entity.UserAgent, 
                    Fingerprint= entity.Fingerprint, 
                    IsSuccess= entity.IsSuccess, 
                    SummaryHash= entity.SummaryHash, 
                    CreatedAt= entity.CreatedAt
            };
        }

        public static implicit operator AuthLoginLog(AuthLoginLogAutoDTO entity) {
            if (entity == null) { return null; }
            return new AuthLoginLog() { 
                    Id = entity.Id, 
                    Login = entity.Login, 
                    LoginId = entity.LoginId, 
                    Password = entity.Password, 
                    DateCreated = entity.DateCreated, 
                    Ip = entity.Ip, 
                    LoginFromUrl = entity.LoginFromUrl, 
                    UserAgent = entity.UserAgent, 
                    Fingerprint = entity.Fingerprint, 
                    IsSuccess = entity.IsSuccess, 
                    SummaryHash = entity.SummaryHash, 
                    CreatedAt = entity.CreatedAt
            };
        }
    }
}
