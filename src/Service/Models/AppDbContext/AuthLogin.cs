/*
 * Describes a user login: name parts, password fields, an expiry, a token lifetime and a deletion
 * flag. Navigation properties reach the keys, roles, sessions, settings and history rows tied to
 * it. AuthLoginAutoDTO mirrors only the fourteen scalar properties, and its implicit operators
 * copy them in either direction, returning null for null input. Navigation data never passes
 * through the DTO, so a round trip drops everything loaded under the login.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AuthLogin {
        public int Id { get; set; }
        public DateTime DateCreated { get; set; }
        public string Login { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        public string LastName { get; set; }
        public string PassMd5 { get; set; }
        public string PassSalt { get; set; }
        public DateTime Expired { get; set; }
        /// <summary>
        /// The conversions assign the same array reference, so changing bytes through the DTO also
        /// changes them in the entity.
        /// </summary>
        public byte[] Stamp { get; set; }
        public Guid OwnerId { get; set; }
        public string Pass { get; set; }
        /// <summary>
        /// A plain int count of minutes; for example, 90 stands for one and a half hours.
        /// </summary>
        public int TokenLifeMinutes { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Every collection navigation starts as an empty List, so new instances, including those
        /// built by the DTO conversion, can be enumerated or added to without a null check. The
        /// single-object navigations such as AuthLoginRolesExt and PropCommon start as null.
        /// </summary>
        public virtual ICollection<AuthApiKey> AuthApiKeys { get; set; } = new List<AuthApiKey>();
        public virtual AuthLoginRolesExt AuthLoginRolesExt { get; set; }
        public virtual ICollection<AuthLoginRole> AuthLoginRoles { get; set; } = new List<AuthLoginRole>();
        public virtual ICollection<AuthSession> AuthSessions { get; set; } = new List<AuthSession>();
        public virtual PropCommon PropCommon { get; set; }
        public virtual PropEmail PropEmail { get; set; }
        public virtual PropFaceDetect PropFaceDetect { get; set; }
        public virtual PropProxyServer PropProxyServer { get; set; }
        public virtual ICollection<BkHistory> BkHistories { get; set; } = new List<BkHistory>();
        public virtual ICollection<KpiServiceHistory> KpiServiceHistories { get; set; } = new List<KpiServiceHistory>();
        public virtual ICollection<LogExternalLog> LogExternalLogs { get; set; } = new List<LogExternalLog>();
        public virtual ICollection<MonStationsBanner> MonStationsBanners { get; set; } = new List<MonStationsBanner>();
        public virtual ICollection<SkOrder> SkOrders { get; set; } = new List<SkOrder>();
    }

    public class AuthLoginAutoDTO {        
        public int Id { get; set; }
        public DateTime DateCreated { get; set; }
        public string Login { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        public string LastName { get; set; }
        public string PassMd5 { get; set; }
        public string PassSalt { get; set; }
        public DateTime Expired { get; set; }
        public byte[] Stamp { get; set; }
        public Guid OwnerId { get; set; }
        public string Pass { get; set; }
        public int TokenLifeMinutes { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Strings and the Stamp array are assigned by reference and the value-type fields are
        /// copied. No navigation is read, so converting does not touch the related collections.
        /// </summary>
        public static implicit operator AuthLoginAutoDTO(AuthLogin entity) {
            if (entity == null) { return null; }
            return new AuthLoginAutoDTO() { 
                    Id= entity.Id, 
                    DateCreated= entity.DateCreated, 
                    Login= entity.Login, 
                    FirstName= entity.FirstName, 
                    SecondName= entity.SecondName, 
                    LastName= entity.LastName, 
                    PassMd5= entity.PassMd5, 
                    PassSalt= entity.PassSalt, 
                    Expired= entity.Expired, 
                    Stamp= entity.Stamp, 
                    OwnerId= entity.OwnerId, 
                    Pass= entity.Pass, 
                    TokenLifeMinutes= entity.TokenLifeMinutes, 
                    IsDeleted= entity.IsDeleted
            };
        }

        /// <summary>
        /// Example: an AuthLogin with three AuthSessions converts to a DTO with none. Converting
        /// that DTO back gives a new AuthLogin whose AuthSessions is a fresh empty list and whose
        /// PropCommon and AuthLoginRolesExt are null.
        /// </summary>
        public static implicit operator AuthLogin(AuthLoginAutoDTO entity) {
            if (entity == null) { return null; }
            return new AuthLogin() { 
                    Id = entity.Id, 
                    DateCreated = entity.DateCreated, 
                    Login = entity.Login, 
                    FirstName = entity.FirstName, 
                    SecondName = entity.SecondName, 
                    LastName = entity.LastName, 
                    PassMd5 = entity.PassMd5, 
                    PassSalt = entity.PassSalt, 
                    Expired = entity.Expired, 
                    Stamp = entity.Stamp, 
                    OwnerId = entity.OwnerId, 
                    Pass = entity.Pass, 
                    TokenLifeMinutes = entity.TokenLifeMinutes, 
                    IsDeleted = entity.IsDeleted
            };
        }
    }
}
