/*
 * Wraps one nullable Guid identifier, unlike the integer NewId records.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItSafeKeeperAdd_Result
{
    public Guid? NewId { get; set; }
}
