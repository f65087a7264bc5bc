/*
 * Names a section of a library that groups book cases. BkBookCases starts as an empty list, and
 * Library pairs with LibraryId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class BkBookCaseSection {
        public int Id { get; set; }
        public string Name { get; set; }
        public Guid LibraryId { get; set; }
        public DateTime DateCreated { get; set; }
        public virtual LibLibrary Library { get; set; }
        public virtual ICollection<BkBookCase> BkBookCases { get; set; } = new List<BkBookCase>();
    }
}
