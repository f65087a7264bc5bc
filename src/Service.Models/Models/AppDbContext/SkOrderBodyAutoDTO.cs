/*
 * Scalar copy of an order line, with implicit conversions to and from SkOrderBody. Both create a
 * new object, copy the ten stored fields and return null for null input. The Order navigation is
 * not carried, so only OrderId ties a converted line to its order.
 */
using System;

namespace Service.Models.AppDbContext;

public class SkOrderBodyAutoDTO
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public string BookRfid { get; set; }

    public string? BookInfo { get; set; }

    public bool IsVerified { get; set; }

    public int OrderId { get; set; }

    public DateTime? DateVerified { get; set; }

    /// <summary>
    /// The flag and its date are copied separately, and nothing here keeps IsProcessed and
    /// DateProcessed consistent with each other.
    /// </summary>
    public bool IsProcessed { get; set; }

    public DateTime? DateProcessed { get; set; }

    public int? ModifierId { get; set; }

	public static implicit operator SkOrderBodyAutoDTO(SkOrderBody entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkOrderBodyAutoDTO()
		{
			Id = entity.Id,
			DateCreated = entity.DateCreated,
			BookRfid = entity.BookRfid,
			BookInfo = entity.BookInfo,
			IsVerified = entity.IsVerified,
			OrderId = entity.OrderId,
			DateVerified = entity.DateVerified,
			IsProcessed = entity.IsProcessed,
			DateProcessed = entity.DateProcessed,
			ModifierId = entity.ModifierId
		};
	}

	public static implicit operator SkOrderBody(SkOrderBodyAutoDTO entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkOrderBody()
		{
			Id = entity.Id,
			DateCreated = entity.DateCreated,
			BookRfid = entity.BookRfid,
			BookInfo = entity.BookInfo,
			IsVerified = entity.IsVerified,
			OrderId = entity.OrderId,
			DateVerified = entity.DateVerified,
			IsProcessed = entity.IsProcessed,
			DateProcessed = entity.DateProcessed,
			ModifierId = entity.ModifierId
		};
	}

}
