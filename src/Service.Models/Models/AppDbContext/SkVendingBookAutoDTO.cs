/*
 * Flat copy of SkVendingBook, with implicit conversions to and from it. Both build a new object
 * from the nine scalar fields and pass null through as null. The Master and VendingStation
 * navigations are not copied, only MasterId and VendingStationId.
 */
using System;

namespace Service.Models.AppDbContext;

public class SkVendingBookAutoDTO
{
    public int Id { get; set; }

    public Guid VendingStationId { get; set; }

    /// <summary>
    /// Nullable, so a record with no cell keeps null through both conversions.
    /// </summary>
    public int? CellNumber { get; set; }

    public string BookCode { get; set; }

    public string? BookName { get; set; }

    public int MasterId { get; set; }

    public string? UserCode { get; set; }

    /// <summary>
    /// Дата выдачи
    /// </summary>
    public DateTime DateIn { get; set; }

    /// <summary>
    /// Дата возврата
    /// </summary>
    public DateTime? DateOut { get; set; }

	public static implicit operator SkVendingBookAutoDTO(SkVendingBook entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkVendingBookAutoDTO()
		{
			Id = entity.Id,
			VendingStationId = entity.VendingStationId,
			CellNumber = entity.CellNumber,
			BookCode = entity.BookCode,
			BookName = entity.BookName,
			MasterId = entity.MasterId,
			UserCode = entity.UserCode,
			DateIn = entity.DateIn,
			DateOut = entity.DateOut
		};
	}

	/// <summary>
	/// DateOut is copied as is, so a record without a return date converts back with DateOut still
	/// null.
	/// </summary>
	public static implicit operator SkVendingBook(SkVendingBookAutoDTO entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkVendingBook()
		{
			Id = entity.Id,
			VendingStationId = entity.VendingStationId,
			CellNumber = entity.CellNumber,
			BookCode = entity.BookCode,
			BookName = entity.BookName,
			MasterId = entity.MasterId,
			UserCode = entity.UserCode,
			DateIn = entity.DateIn,
			DateOut = entity.DateOut
		};
	}

}
