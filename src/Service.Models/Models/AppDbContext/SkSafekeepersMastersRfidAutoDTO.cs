/*
 * Flat copy of a badge-to-safekeeper link, which has no Id of its own. Implicit conversions to and
 * from SkSafekeepersMastersRfid copy MasterRfidId, SafeKeeperId and DateCreated into a new object
 * and map null to null.
 */
using System;

namespace Service.Models.AppDbContext;

public class SkSafekeepersMastersRfidAutoDTO
{

    public int MasterRfidId { get; set; }

    public Guid SafeKeeperId { get; set; }

    public DateTime DateCreated { get; set; }

	public static implicit operator SkSafekeepersMastersRfidAutoDTO(SkSafekeepersMastersRfid entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkSafekeepersMastersRfidAutoDTO()
		{
			MasterRfidId = entity.MasterRfidId,
			SafeKeeperId = entity.SafeKeeperId,
			DateCreated = entity.DateCreated
		};
	}

	/// <summary>
	/// Only the two ids link the result; its MasterRfid and SafeKeeper objects are not set.
	/// </summary>
	public static implicit operator SkSafekeepersMastersRfid(SkSafekeepersMastersRfidAutoDTO entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkSafekeepersMastersRfid()
		{
			MasterRfidId = entity.MasterRfidId,
			SafeKeeperId = entity.SafeKeeperId,
			DateCreated = entity.DateCreated
		};
	}

}
