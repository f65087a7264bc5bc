/*
 * A plain data holder for one section: its ID, name, case count, book and returned-book counts,
 * and library Guid, all nullable.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebBkBookCaseSectionsGet_Result
    {
        public int? ID { get; set; }

        public string Name { get; set; }

        public int? BookCasesCount { get; set; }

        public int? BooksInSectionCount { get; set; }

        public int? BooksReturnedCount { get; set; }

        public Guid? LibraryID { get; set; }

    }
}
