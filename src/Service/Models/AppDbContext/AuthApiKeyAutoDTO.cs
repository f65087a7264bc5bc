/*
 * Flat copy of AuthApiKey without the Login navigation. The two implicit operators copy the five
 * scalar properties each way and return null for null input.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AuthApiKeyAutoDTO {        
        public int Id { get; set; }
        public int LoginId { get; set; }
        public Guid? Key { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public static implicit operator AuthApiKeyAutoDTO(AuthApiKey entity) {
            if (entity == null) { return null; }
            return new AuthApiKeyAutoDTO() { 
                    Id= entity.Id, 
                    LoginId= entity.LoginId, 
                    Key= entity.Key, 
                    CreatedAt= entity.CreatedAt, 
                    UpdatedAt= entity.UpdatedAt
            };
        }

        /// <summary>
        /// Only LoginId travels through the DTO, so the returned AuthApiKey has Login null. For
        /// example, an entity with LoginId 7 and a loaded Login comes back with LoginId 7 and Login
        /// null.
        /// </summary>
        public static implicit operator AuthApiKey(AuthApiKeyAutoDTO entity) {
            if (entity == null) { return null; }
            return new AuthApiKey() { 
                    Id = entity.Id, 
                    LoginId = entity.LoginId, 
                    Key = entity.Key, 
                    CreatedAt = entity.CreatedAt, 
                    UpdatedAt = entity.UpdatedAt
            };
        }
    }
}
