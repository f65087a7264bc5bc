/*
 * Holds a reader's profile: id, creation date, name, codes, serial number, email and a photo as
 * raw bytes that may be null.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItReaderInfoGet_Result
{
    public int? ID { get; set; }

    public DateTime? DateCreated { get; set; }

    public string? Name { get; set; }

    public string? AbisCode { get; set; }

    public string? RFIDCode { get; set; }

    public string? SerialNumber { get; set; }

    public string? Email { get; set; }

    public byte[]? Photo { get; set; }
}
