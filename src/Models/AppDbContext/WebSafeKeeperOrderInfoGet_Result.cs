/*
 * Holds one result row for an order at a safe keeper: its number, cell, reader, state, the login's
 * name parts and the library. Every property is nullable, so an absent column maps to null.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class WebSafeKeeperOrderInfoGet_Result
{
    public int? Id { get; set; }

    public DateTime? DateCreated { get; set; }

    public string? Number { get; set; }

    public int? CellNumber { get; set; }

    public string? ReaderRFID { get; set; }

    public int? StateId { get; set; }

    public Guid? SafeKeeperId { get; set; }

    public string? ReaderFIO { get; set; }

    public int? LoginId { get; set; }

    /// <summary>
    /// The login's name comes as three separate parts, and any of them may be null, so joining them
    /// needs null handling.
    /// </summary>
    public string? LoginLastName { get; set; }

    public string? LoginFirstName { get; set; }

    public string? LoginSecondName { get; set; }

    public string? StateName { get; set; }

    public string? SafeKeeperName { get; set; }

    public Guid? LibraryID { get; set; }

    public string? LibraryName { get; set; }
}
