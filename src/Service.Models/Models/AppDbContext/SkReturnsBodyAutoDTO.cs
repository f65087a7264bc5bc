/*
 * Holds the Id, BookId and ReturnId of a returned-item row. Implicit conversions to and from
 * SkReturnsBody copy those three into a new object, map null to null and leave the Return
 * navigation unset.
 */
namespace Service.Models.AppDbContext;

public class SkReturnsBodyAutoDTO
{
    public int Id { get; set; }

    public string? BookId { get; set; }

    public int ReturnId { get; set; }

	public static implicit operator SkReturnsBodyAutoDTO(SkReturnsBody entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkReturnsBodyAutoDTO()
		{
			Id = entity.Id,
			BookId = entity.BookId,
			ReturnId = entity.ReturnId
		};
	}

	public static implicit operator SkReturnsBody(SkReturnsBodyAutoDTO entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkReturnsBody()
		{
			Id = entity.Id,
			BookId = entity.BookId,
			ReturnId = entity.ReturnId
		};
	}

}
