/*
 * Flat copy of a book order, with implicit conversions in both directions. They copy the nine
 * scalar fields into a new object and pass null through as null. The order lines and the login,
 * safekeeper and state navigations are not part of the DTO.
 */
using System;

namespace Service.Models.AppDbContext;

public class SkOrderAutoDTO
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public string Number { get; set; }

    public int? CellNumber { get; set; }

    public string? ReaderRfid { get; set; }

    public int StateId { get; set; }

    public Guid SafeKeeperId { get; set; }

    public string? ReaderFio { get; set; }

    public int? LoginId { get; set; }

	public static implicit operator SkOrderAutoDTO(SkOrder entity)
	{
		if (entity == null)
		{
            return null;
		}
		return new SkOrderAutoDTO()
		{
			Id = entity.Id,
			DateCreated = entity.DateCreated,
			Number = entity.Number,
			CellNumber = entity.CellNumber,
			ReaderRfid = entity.ReaderRfid,
			StateId = entity.StateId,
			SafeKeeperId = entity.SafeKeeperId,
			ReaderFio = entity.ReaderFio,
			LoginId = entity.LoginId
		};
	}

	/// <summary>
	/// Converting an order to this DTO and back yields an order whose SkOrderBodies list is empty.
	/// The lines therefore have to be reattached or reloaded separately.
	/// </summary>
	public static implicit operator SkOrder(SkOrderAutoDTO entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkOrder()
		{
			Id = entity.Id,
			DateCreated = entity.DateCreated,
			Number = entity.Number,
			CellNumber = entity.CellNumber,
			ReaderRfid = entity.ReaderRfid,
			StateId = entity.StateId,
			SafeKeeperId = entity.SafeKeeperId,
			ReaderFio = entity.ReaderFio,
			LoginId = entity.LoginId
		};
	}

}
