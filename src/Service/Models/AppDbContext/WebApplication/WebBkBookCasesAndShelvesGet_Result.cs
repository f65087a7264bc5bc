/*
 * A flat row joining a section, a case and a shelf, each with an ID and name, plus book and
 * returned-book counts at case and shelf level.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebBkBookCasesAndShelvesGet_Result
    {
        public int? BookCaseSectionID { get; set; }

        public string BookCaseSectionName { get; set; }

        public int? BookCaseID { get; set; }

        public string BookCaseName { get; set; }

        public int? BooksOnCaseCount { get; set; }

        public int? BooksOnCaseReturnedCount { get; set; }

        public int? BookShelvesCount { get; set; }

        public int? BookShelfID { get; set; }

        public string BookShelfName { get; set; }

        public int? BooksOnShelfCount { get; set; }

        public int? BooksOnShelfReturnedCount { get; set; }

        /// <summary>
        /// Coordinates is free text, and this class neither parses nor checks its format.
        /// </summary>
        public string Coordinates { get; set; }

        public Guid? LibraryID { get; set; }

    }
}
