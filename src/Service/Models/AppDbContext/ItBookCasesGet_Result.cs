/*
 * Describes a book case by integer id and name, with its shelf count, owning library Guid and
 * coordinates kept as a string.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItBookCasesGet_Result
{
    public int? BookCaseID { get; set; }

    public string? BookCaseName { get; set; }

    public int? BookShelvesCount { get; set; }

    public Guid? LibraryID { get; set; }

    public string? Coordinates { get; set; }
}
