/*
 * Names a role type, records whether it uses sub-roles, and lists the AuthLoginRole rows that
 * reference it. Its DTO copies Id, Name and HasSubRole each way and returns null for null input.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AuthRoleType {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool HasSubRole { get; set; }
        /// <summary>
        /// Starts as an empty list and is not copied by the DTO, so an AuthRoleType rebuilt from
        /// AuthRoleTypeAutoDTO always has an empty AuthLoginRoles.
        /// </summary>
        public virtual ICollection<AuthLoginRole> AuthLoginRoles { get; set; } = new List<AuthLoginRole>();
    }

    public class AuthRoleTypeAutoDTO {        
        public int Id { get; set; }
        public string Name { get; set; }
        public bool HasSubRole { get; set; }
        public static implicit operator AuthRoleTypeAutoDTO(AuthRoleType entity) {
            if (entity == null) { return null; }
            return new AuthRoleTypeAutoDTO() { 
                    Id= entity.Id, 
                    Name= entity.Name, 
                    HasSubRole= entity.HasSubRole
            };
        }

        public static implicit operator AuthRoleType(AuthRoleTypeAutoDTO entity) {
            if (entity == null) { return null; }
            return new AuthRoleType() { 
                    Id = entity.Id, 
                    Name = entity.Name, 
                    HasSubRole = entity.HasSubRole
            };
        }
    }
}
