/*
 * Stores a version string with its creation date and an optional IsCurrent flag.
 */
using System;

namespace Service.Models.AppDbContext;

public class UpdVersion
{
    public int Id { get; set; }

    public string Version { get; set; } = null!;

    public DateTime DateCreated { get; set; }

    public bool? IsCurrent { get; set; }
}
