/*
 * Holds one cell's Guid, its number, the owning shelf ID, and book and returned-book counts.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebBkBookCellsOnShelfGet_Result
    {
        public Guid? ID { get; set; }

        public int? Number { get; set; }

        public int? BookShelfID { get; set; }

        public int? BooksOnCellCount { get; set; }

        public int? BooksReturnedCount { get; set; }

    }
}
