/*
 * Describes a master by integer id, creation date, RFID, and first, second and last name.
 * IsDeleted is a bool?, so null is distinct from both true and false.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItSafeKeeperMastersGet_Result
{
    public int? Id { get; set; }

    public DateTime? DateCreated { get; set; }

    public string? RFID { get; set; }

    public string? FirstName { get; set; }

    public string? SecondName { get; set; }

    public string? LastName { get; set; }

    public bool? IsDeleted { get; set; }
}
