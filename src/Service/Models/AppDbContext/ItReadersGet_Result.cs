/*
 * Lists a reader's id, creation date, name, language id, email, code and font size id, all
 * nullable.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItReadersGet_Result
{
    public int? ID { get; set; }

    public DateTime? DateCreated { get; set; }

    public string? Name { get; set; }

    public int? LangID { get; set; }

    public string? Email { get; set; }

    public string? AbisCode { get; set; }

    public int? FontSizeID { get; set; }
}
