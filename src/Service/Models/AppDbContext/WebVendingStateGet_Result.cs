/*
 * Receives one row of a result set with a book name and code, a cell number and a row count. Every
 * numeric field is nullable, so each can hold null.
 */
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    // webVendingStateGet
    public class WebVendingStateGet_Result {
        public int? ID { get; set; }
        public string BookName { get; set; }
        public string BookCode { get; set; }
        public int? CellNumber { get; set; }
        public long? RowsCount { get; set; }
    }
}
