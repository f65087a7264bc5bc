/*
 * Scalar copy of a staff badge record, with implicit conversions to and from SkMastersRfid. Each
 * direction copies Id, DateCreated, Rfid, the three name parts, IsDeleted and OwnerId into a new
 * object, and turns null into null.
 */
using System;

namespace Service.Models.AppDbContext;

public class SkMastersRfidAutoDTO
{

    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public string? Rfid { get; set; }

    public string? LastName { get; set; }

    public string? FirstName { get; set; }

    public string? SecondName { get; set; }

    public bool IsDeleted { get; set; }

    public Guid OwnerId { get; set; }

	public static implicit operator SkMastersRfidAutoDTO(SkMastersRfid entity)
	{
		if (entity == null)
		{
			return null;
		}
		return new SkMastersRfidAutoDTO()
		{
			Id = entity.Id,
			DateCreated = entity.DateCreated,
			Rfid = entity.Rfid,
			LastName = entity.LastName,
			FirstName = entity.FirstName,
			SecondName = entity.SecondName,
			IsDeleted = entity.IsDeleted,
			OwnerId = entity.OwnerId
		};
	}

	/// <summary>
	/// The resulting SkMastersRfid has empty history, safekeeper-link and vending collections, and
	/// no Owner object, only OwnerId.
	/// </summary>
	public static implicit operator SkMastersRfid(SkMastersRfidAutoDTO entity)
	{
		if (entity == null)
		{
			return null;
		}
		return new SkMastersRfid()
		{
			Id = entity.Id,
			DateCreated = entity.DateCreated,
			Rfid = entity.Rfid,
			LastName = entity.LastName,
			FirstName = entity.FirstName,
			SecondName = entity.SecondName,
			IsDeleted = entity.IsDeleted,
			OwnerId = entity.OwnerId
		};
	}

}
