/*
 * Converts Owner to and from a DTO of its scalar fields through implicit operators, without the
 * Internal reference or the four collections. Null converts to null, and any other input yields a
 * new object with each field copied.
 */
using System;

namespace Service.Models.AppDbContext
{
    public class OwnerAutoDTO
    {
        public System.Guid Id { get; set; }
        public string? Name { get; set; }
        public string? Address { get; set; }
        public System.DateTime DateCreated { get; set; }
        /// <summary>
        /// Version and Ts1 are copied unchanged both ways, so an object converted back keeps the
        /// values it was read with.
        /// </summary>
        public int Version { get; set; }
        public string Ts1 { get; set; } = null!;
        public System.Guid InternalId { get; set; }
        public int? FirmId { get; set; }
        public bool? IsUseEkp { get; set; }
        public static implicit operator OwnerAutoDTO(Owner entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new OwnerAutoDTO
            {
                Id = entity.Id,
                Name = entity.Name,
                Address = entity.Address,
                DateCreated = entity.DateCreated,
                Version = entity.Version,
                Ts1 = entity.Ts1,
                InternalId = entity.InternalId,
                FirmId = entity.FirmId,
                IsUseEkp = entity.IsUseEkp,
            };
        }

        /// <summary>
        /// The Owner built here has empty collections and a null Internal from its initializers, so
        /// only InternalId keeps the link.
        /// </summary>
        public static implicit operator Owner(OwnerAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new Owner
            {
                Id = entity.Id,
                Name = entity.Name,
                Address = entity.Address,
                DateCreated = entity.DateCreated,
                Version = entity.Version,
                Ts1 = entity.Ts1,
                InternalId = entity.InternalId,
                FirmId = entity.FirmId,
                IsUseEkp = entity.IsUseEkp,
            };
        }
    }
}
