/*
 * A warning row with an int Id that stores a login name, a summary hash and two timestamps. Its
 * DTO copies the five properties each way and maps null to null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AuthLoginLogWarning {
        public int Id { get; set; }
        public DateTime DateCreated { get; set; }
        public string Login { get; set; }
        /// <summary>
        /// Shares its name with AuthLoginLog.SummaryHash, but no foreign key or navigation links a
        /// warning to a particular log row.
        /// </summary>
        public string SummaryHash { get; set; }
        public DateTime? CreatedAt { get; set; }
    }

    public class AuthLoginLogWarningAutoDTO {        
        public int Id { get; set; }
        public DateTime DateCreated { get; set; }
        public string Login { get; set; }
        public string SummaryHash { get; set; }
        public DateTime? CreatedAt { get; set; }
        public static implicit operator AuthLoginLogWarningAutoDTO(AuthLoginLogWarning entity) {
            if (entity == null) { return null; }
            return new AuthLoginLogWarningAutoDTO() { 
                    Id= entity.Id, 
                    DateCreated= entity.DateCreated, 
                    Login= entity.Login, 
                    SummaryHash= entity.SummaryHash, 
                    CreatedAt= entity.CreatedAt
            };
        }

        /// <summary>
        /// A new object is created on each call, so the DTO and the entity can be changed
        /// independently afterwards. The shared string references cannot be altered through either
        /// side.
        /// </summary>
        public static implicit operator AuthLoginLogWarning(AuthLoginLogWarningAutoDTO entity) {
            if (entity == null) { return null; }
            return new AuthLoginLogWarning() { 
                    Id = entity.Id, 
                    DateCreated = entity.DateCreated, 
                    Login = entity.Login, 
                    SummaryHash = entity.SummaryHash, 
                    CreatedAt = entity.CreatedAt
            };
        }
    }
}
