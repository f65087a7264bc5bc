/*
 * Stores one session of a login: creation and update times, the client's user agent, fingerprint
 * and IP, and a refresh token GUID with its lifetime in minutes. AuthSessionAutoDTO copies the
 * nine scalar properties either way through implicit operators that return null for null input.
 * The Login navigation is left behind.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AuthSession {
        /// <summary>
        /// Id is a long, like AuthLoginLog.Id, while LoginId is an int to match AuthLogin.Id.
        /// </summary>
        public long Id { get; set; }
        public int LoginId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
        public string UserAgent { get; set; }
        public string Fingerprint { get; set; }
        public string Ip { get; set; }
        /// <summary>
        /// A non-nullable Guid, so every session object holds some token value. Guid is a value
        /// type, so the conversions copy it and the DTO and entity never share it.
        /// </summary>
        public Guid RefreshToken { get; set; }
        /// <summary>
        /// Stored as a whole number of minutes, not as an end time; for example, 1440 is one day.
        /// </summary>
        public int RefreshTokenExpirationTimeMinutes { get; set; }
        public virtual AuthLogin Login { get; set; }
    }

    public class AuthSessionAutoDTO {        
        public long Id { get; set; }
        public int LoginId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
        public string UserAgent { get; set; }
        public string Fingerprint { get; set; }
        public string Ip { get; set; }
        public Guid RefreshToken { get; set; }
        public int RefreshTokenExpirationTimeMinutes { get; set; }
        public static implicit operator AuthSessionAutoDTO(AuthSession entity) {
            if (entity == null) { return null; }
            return new AuthSessionAutoDTO() { 
                    Id= entity.Id, 
                    LoginId= entity.LoginId, 
                    DateCreated= entity.DateCreated, 
                    DateUpdated= entity.DateUpdated, 
                    UserAgent= entity.UserAgent, 
                    Fingerprint= entity.Fingerprint, 
                    Ip= entity.Ip, 
                    RefreshToken= entity.RefreshToken, 
                    RefreshTokenExpirationTimeMinutes= entity.RefreshTokenExpirationTimeMinutes
            };
        }

        public static implicit operator AuthSession(AuthSessionAutoDTO entity) {
            if (entity == null) { return null; }
            return new AuthSession() { 
                    Id = entity.Id, 
                    LoginId = entity.LoginId, 
                    DateCreated = entity.DateCreated, 
                    DateUpdated = entity.DateUpdated, 
                    UserAgent = entity.UserAgent, 
                    Fingerprint = entity.Fingerprint, 
                    Ip = entity.Ip, 
                    RefreshToken = entity.RefreshToken, 
                    RefreshTokenExpirationTimeMinutes = entity.RefreshTokenExpirationTimeMinutes
            };
        }
    }
}
