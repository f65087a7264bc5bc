/*
 * Describes a return by id, creation date and cell number, with the patron's name and code.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItSafeKeeperReturnsGet_Result
{
    public int? ReturnID { get; set; }

    public DateTime? DateCreated { get; set; }

    public int? CellNumber { get; set; }

    public string? PatronName { get; set; }

    public string? PatronCode { get; set; }
}
