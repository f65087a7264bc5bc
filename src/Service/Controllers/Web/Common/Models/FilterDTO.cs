/*
 * Holds the options for a list query: library, date range, sort, filter, search text and paging.
 * Paging defaults to 100 rows per page starting at offset 0.
 */
namespace Service.Controllers.Web.Base.Models
{
    public class FilterDTO
    {
        public Guid? LibraryID { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public int? SortID { get; set; } = 0;
        public int? FilterID { get; set; } = 0;
        public int? SortDirection { get; set; } = 0;
        public string SearchString { get; set; } = string.Empty;
        /// <summary>
        /// These defaults hold only while the properties are left unassigned, so a caller can still
        /// set any of them to null.
        /// </summary>
        public int? RowsOnPage { get; set; } = 100;
        public int? RowsOffset { get; set; } = 0;
    }
}
