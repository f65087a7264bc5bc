/*
 * Flat copy of AuthLoginRole holding only its five scalar properties. The implicit operators copy
 * them each way and return null for null input.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AuthLoginRoleAutoDTO {        
        public int Id { get; set; }
        public DateTime DateCreated { get; set; }
        public int LoginId { get; set; }
        public int RoleTypeId { get; set; }
        public int RoleSubId { get; set; }
        public static implicit operator AuthLoginRoleAutoDTO(AuthLoginRole entity) {
            if (entity == null) { return null; }
            return new AuthLoginRoleAutoDTO() { 
                    Id= entity.Id, 
                    DateCreated= entity.DateCreated, 
                    LoginId= entity.LoginId, 
                    RoleTypeId= entity.RoleTypeId, 
                    RoleSubId= entity.RoleSubId
            };
        }

        /// <summary>
        /// Only the ids cross over, so the returned AuthLoginRole has Login and RoleType null. For
        /// example, a DTO with LoginId 5, RoleTypeId 2 and RoleSubId 0 gives an entity with those
        /// three numbers and no loaded navigations.
        /// </summary>
        public static implicit operator AuthLoginRole(AuthLoginRoleAutoDTO entity) {
            if (entity == null) { return null; }
            return new AuthLoginRole() { 
                    Id = entity.Id, 
                    DateCreated = entity.DateCreated, 
                    LoginId = entity.LoginId, 
                    RoleTypeId = entity.RoleTypeId, 
                    RoleSubId = entity.RoleSubId
            };
        }
    }
}
