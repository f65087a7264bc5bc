/*
 * Id and Name of an order state, converted implicitly to and from SkOrderState by copying both
 * fields into a new object. Null maps to null, and the SkOrders list on the entity starts empty.
 */
namespace Service.Models.AppDbContext;

public class SkOrderStateAutoDTO
{
    public int Id { get; set; }

    public string Name { get; set; }

	public static implicit operator SkOrderStateAutoDTO(SkOrderState entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkOrderStateAutoDTO()
		{
			Id = entity.Id,
			Name = entity.Name
		};
	}

	public static implicit operator SkOrderState(SkOrderStateAutoDTO entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkOrderState()
		{
			Id = entity.Id,
			Name = entity.Name
		};
	}

}
