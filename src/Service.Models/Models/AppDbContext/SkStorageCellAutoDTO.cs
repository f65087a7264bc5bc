/*
 * Scalar copy of SkStorageCell, with implicit conversions in both directions. Each creates a new
 * object, copies Id, ReaderRfid, CellNo, SafeKeeperId, DateOpen, DateClose and ReaderFio, and
 * returns null for null input.
 */
using System;

namespace Service.Models.AppDbContext;

public class SkStorageCellAutoDTO
{
    public int Id { get; set; }

    public string? ReaderRfid { get; set; }

    public int CellNo { get; set; }

    public Guid SafeKeeperId { get; set; }

    public DateTime DateOpen { get; set; }

    /// <summary>
    /// A null DateClose stays null in both directions rather than being turned into a default date.
    /// </summary>
    public DateTime? DateClose { get; set; }

    public string? ReaderFio { get; set; }

	public static implicit operator SkStorageCellAutoDTO(SkStorageCell entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkStorageCellAutoDTO()
		{
			Id = entity.Id,
			ReaderRfid = entity.ReaderRfid,
			CellNo = entity.CellNo,
			SafeKeeperId = entity.SafeKeeperId,
			DateOpen = entity.DateOpen,
			DateClose = entity.DateClose,
			ReaderFio = entity.ReaderFio
		};
	}

	public static implicit operator SkStorageCell(SkStorageCellAutoDTO entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkStorageCell()
		{
			Id = entity.Id,
			ReaderRfid = entity.ReaderRfid,
			CellNo = entity.CellNo,
			SafeKeeperId = entity.SafeKeeperId,
			DateOpen = entity.DateOpen,
			DateClose = entity.DateClose,
			ReaderFio = entity.ReaderFio
		};
	}

}
