using System;

namespace Service.Models.AppDbContext;

public class MonService
{
    // Id [int] NOT NULL
    // TypeId [int] NOT NULL
    // DateLastOnline [datetime] NULL
    // Version [nvarchar] (255) NULL
    // LibraryId [uniqueidentifier] NOT NULL
    public int Id { get; set; }
    public int TypeId { get; set; }
    public DateTime? DateLastOnline { get; set; }
    public string Version { get; set; }
    public System.Guid LibraryId { get; set; }

    /// <summary>
    /// Library and Type are reached through LibraryId and TypeId. Neither conversion below copies
    /// them.
    /// </summary>
    public virtual LibLibrary Library { get; set; }
    public virtual MonServiceType Type { get; set; }
}
/// <summary>
/// Scalar-only copy of MonService. The DTO holds no references to the library or type objects.
/// </summary>
public class MonServiceAutoDTO
{
// Id [int] NOT NULL
// TypeId [int] NOT NULL
// DateLastOnline [datetime] NULL
// Version [nvarchar] (255) NULL
// LibraryId [uniqueidentifier] NOT NULL
    public int Id { get; set; }
    public int TypeId { get; set; }
    public System.DateTime? DateLastOnline { get; set; }
    public string Version { get; set; }
    public System.Guid LibraryId { get; set; }

    /// <summary>
    /// Null in gives null out. Version may be null, and it is copied as is.
    /// </summary>
    public static implicit operator MonServiceAutoDTO(MonService entity)
    {
        if (entity == null) { return null; }
        return new MonServiceAutoDTO
        {
            Id = entity.Id,
            TypeId = entity.TypeId,
            DateLastOnline = entity.DateLastOnline,
            Version = entity.Version,
            LibraryId = entity.LibraryId
        };
    }
    /// <summary>
    /// The result is a new MonService with Library and Type null. Its links rest only on LibraryId
    /// and TypeId.
    /// </summary>
    public static implicit operator MonService(MonServiceAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonService
        {
            Id = entity.Id,
            TypeId = entity.TypeId,
            DateLastOnline = entity.DateLastOnline,
            Version = entity.Version,
            LibraryId = entity.LibraryId
        };
    }    
}
