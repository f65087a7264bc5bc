/*
 * A flat row for one book with its code and state, plus the cell, shelf and case it sits in, each
 * given by ID and name.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebBkBooksOnCellGet_Result
    {
        public int? BookID { get; set; }

        public string BookName { get; set; }

        public string BookCode { get; set; }

        public int? StateID { get; set; }

        public string StateName { get; set; }

        public Guid? BookCellID { get; set; }

        public int? BookCellNumber { get; set; }

        public int? BookShelfID { get; set; }

        public string BookShelfName { get; set; }

        public int? BookCaseID { get; set; }

        public string BookCaseName { get; set; }

        /// <summary>
        /// This value is stored separately, and nothing here builds it from the cell, shelf or case
        /// names.
        /// </summary>
        public string FullPlaceName { get; set; }

    }
}
