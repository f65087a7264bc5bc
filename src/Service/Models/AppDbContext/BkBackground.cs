/*
 * Holds a background as raw bytes, with an opacity, for one library, linked through LibraryId and
 * the Library navigation. Its DTO copies the five scalar properties each way and maps null to
 * null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class BkBackground {
        public int Id { get; set; }
        /// <summary>
        /// The conversions assign the array reference, not a copy, so the DTO and the entity share
        /// the same bytes; writing into one array changes what the other sees.
        /// </summary>
        public byte[] Background { get; set; }
        /// <summary>
        /// A double with no range check in these types; any value, including a negative one or one
        /// above one, is stored and copied as given.
        /// </summary>
        public double Opacity { get; set; }
        public Guid LibraryId { get; set; }
        public DateTime DateCreated { get; set; }
        public virtual LibLibrary Library { get; set; }
    }

    public class BkBackgroundAutoDTO {        
        public int Id { get; set; }
        public byte[] Background { get; set; }
        public double Opacity { get; set; }
        public Guid LibraryId { get; set; }
        public DateTime DateCreated { get; set; }
        public static implicit operator BkBackgroundAutoDTO(BkBackground entity) {
            if (entity == null) { return null; }
            return new BkBackgroundAutoDTO() { 
                    Id= entity.Id, 
                    Background= entity.Background, 
                    Opacity= entity.Opacity, 
                    LibraryId= entity.LibraryId, 
                    DateCreated= entity.DateCreated
            };
        }

        public static implicit operator BkBackground(BkBackgroundAutoDTO entity) {
            if (entity == null) { return null; }
            return new BkBackground() { 
                    Id = entity.Id, 
                    Background = entity.Background, 
                    Opacity = entity.Opacity, 
                    LibraryId = entity.LibraryId, 
                    DateCreated = entity.DateCreated
            };
        }
    }
}
