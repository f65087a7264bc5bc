/*
 * Wraps one nullable Guid identifier, NewId, and nothing else.
 */
using System;

namespace Service.Models.AppDbContext;

public partial class ItSafeKeeperModify_Result
{
    public Guid? NewId { get; set; }
}
