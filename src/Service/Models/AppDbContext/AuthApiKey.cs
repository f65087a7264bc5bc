/*
 * Records an API key issued to a login. LoginId pairs with the Login navigation, and Key is
 * nullable, so a row may exist without a key value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AuthApiKey {
        public int Id { get; set; }
        public int LoginId { get; set; }
        public Guid? Key { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public virtual AuthLogin Login { get; set; }
    }
}
