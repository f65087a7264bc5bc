/*
 * Describes a named book case in a library, grouped under a section and holding shelves, with a
 * deletion flag and a coordinates string. BkBookCaseAutoDTO copies the seven scalar properties
 * either way through implicit operators that return null for null input. The section, library and
 * shelves are not carried.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class BkBookCase {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// LibraryId is stored on the case itself as well as on its BkBookCaseSection, and each is
        /// set separately.
        /// </summary>
        public Guid LibraryId { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// A free-form string; no format is parsed or checked in these types.
        /// </summary>
        public string Coordinates { get; set; }
        public int BookCaseSectionId { get; set; }
        public DateTime DateCreated { get; set; }
        public virtual BkBookCaseSection BookCaseSection { get; set; }
        public virtual LibLibrary Library { get; set; }
        public virtual ICollection<BkBookShelf> BkBookShelves { get; set; } = new List<BkBookShelf>();
    }

    public class BkBookCaseAutoDTO {        
        public int Id { get; set; }
        public string Name { get; set; }
        public Guid LibraryId { get; set; }
        public bool IsDeleted { get; set; }
        public string Coordinates { get; set; }
        public int BookCaseSectionId { get; set; }
        public DateTime DateCreated { get; set; }
        public static implicit operator BkBookCaseAutoDTO(BkBookCase entity) {
            if (entity == null) { return null; }
            return new BkBookCaseAutoDTO() { 
                    Id= entity.Id, 
                    Name= entity.Name, 
                    LibraryId= entity.LibraryId, 
                    IsDeleted= entity.IsDeleted, 
                    Coordinates= entity.Coordinates, 
                    BookCaseSectionId= entity.BookCaseSectionId, 
                    DateCreated= entity.DateCreated
            };
        }

        /// <summary>
        /// An entity built from the DTO has BookCaseSection and Library null and an empty
        /// BkBookShelves list, whatever the original object held.
        /// </summary>
        public static implicit operator BkBookCase(BkBookCaseAutoDTO entity) {
            if (entity == null) { return null; }
            return new BkBookCase() { 
                    Id = entity.Id, 
                    Name = entity.Name, 
                    LibraryId = entity.LibraryId, 
                    IsDeleted = entity.IsDeleted, 
                    Coordinates = entity.Coordinates, 
                    BookCaseSectionId = entity.BookCaseSectionId, 
                    DateCreated = entity.DateCreated
            };
        }
    }
}
