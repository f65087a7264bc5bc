/*
 * Locates a book through its storage hierarchy: cell Guid and number, shelf, case and case section
 * ids with names, and a smart shelf name. Every level is nullable.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItBookKeepingSearch_Result
{
    public int? BookID { get; set; }

    public string? BookName { get; set; }

    public Guid? BookCellID { get; set; }

    public int? BookCellNumber { get; set; }

    public int? BookShelfID { get; set; }

    public string? BookShelfName { get; set; }

    public int? BookCaseID { get; set; }

    public string? BookCaseName { get; set; }

    public int? BookCaseSectionID { get; set; }

    public string? BookCaseSectionName { get; set; }

    public string? SmartShelfName { get; set; }
}
