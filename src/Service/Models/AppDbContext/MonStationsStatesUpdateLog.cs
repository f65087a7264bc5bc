/*
 * Log row holding an Sn string with a creation date.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class MonStationsStatesUpdateLog
{
    public DateTime DateCreated { get; set; }

    public string Sn { get; set; } = null!;
}
