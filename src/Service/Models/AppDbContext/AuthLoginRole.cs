/*
 * Assigns a role type to a login, with RoleSubId as an extra int qualifier. LoginId and RoleTypeId
 * pair with the Login and RoleType navigations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AuthLoginRole {
        public int Id { get; set; }
        public DateTime DateCreated { get; set; }
        public int LoginId { get; set; }
        public int RoleTypeId { get; set; }
        public int RoleSubId { get; set; }
        public virtual AuthLogin Login { get; set; }
        public virtual AuthRoleType RoleType { get; set; }
    }
}
