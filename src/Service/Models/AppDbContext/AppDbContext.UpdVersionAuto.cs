/*
 * Mirrors UpdVersion as a DTO with implicit conversions both ways, copying Id, Version,
 * DateCreated and IsCurrent. A null source converts to null.
 */
namespace Service.Models.AppDbContext;

public class UpdVersionAutoDTO // DataTransferObject or ViewModel
{
	public int Id { get; set; }
	public string Version { get; set; }
	public DateTime DateCreated { get; set; }
	public bool? IsCurrent { get; set; }


public static implicit operator UpdVersionAutoDTO(UpdVersion entity)
{
if (entity == null) return null;
return new UpdVersionAutoDTO
{
Id = entity.Id,
Version = entity.Version,
DateCreated = entity.DateCreated,
IsCurrent = entity.IsCurrent,
};
}

/// <summary>
/// Builds a new UpdVersion object from the DTO's four fields.
/// </summary>
public static implicit operator UpdVersion(UpdVersionAutoDTO entity)
{
if (entity == null) return null;
return new UpdVersion
{
Id = entity.Id,
Version = entity.Version,
DateCreated = entity.DateCreated,
IsCurrent = entity.IsCurrent,
};
}
}
