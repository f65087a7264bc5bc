/*
 * Places a library book in a cell and records its state. BookId, CellId and StateId pair with the
 * LibBook, BkBookCell and BkBookState navigations. BkBookAutoDTO copies these three ids and
 * DateCreated each way, returning null for null input.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class BkBook {
        /// <summary>
        /// There is no separate Id; BookId is the only int identifying field and also links to the
        /// LibBook.
        /// </summary>
        public int BookId { get; set; }
        public DateTime DateCreated { get; set; }
        public int StateId { get; set; }
        public Guid CellId { get; set; }
        public virtual LibBook Book { get; set; }
        public virtual BkBookCell Cell { get; set; }
        public virtual BkBookState State { get; set; }
    }

    public class BkBookAutoDTO {        
        public int BookId { get; set; }
        public DateTime DateCreated { get; set; }
        public int StateId { get; set; }
        public Guid CellId { get; set; }
        public static implicit operator BkBookAutoDTO(BkBook entity) {
            if (entity == null) { return null; }
            return new BkBookAutoDTO() { 
                    BookId= entity.BookId, 
                    DateCreated= entity.DateCreated, 
                    StateId= entity.StateId, 
                    CellId= entity.CellId
            };
        }

        /// <summary>
        /// Only ids travel, so the rebuilt BkBook has Book, Cell and State null until they are
        /// supplied.
        /// </summary>
        public static implicit operator BkBook(BkBookAutoDTO entity) {
            if (entity == null) { return null; }
            return new BkBook() { 
                    BookId = entity.BookId, 
                    DateCreated = entity.DateCreated, 
                    StateId = entity.StateId, 
                    CellId = entity.CellId
            };
        }
    }
}
