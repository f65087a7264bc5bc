/*
 * Id and Name of a safekeeper type. Implicit conversions copy both fields into a new object in
 * either direction, turn null into null and leave SkSafekeepers empty on the entity.
 */
namespace Service.Models.AppDbContext;

public class SkSafekeeperTypeAutoDTO
{
    public int Id { get; set; }

    public string Name { get; set; }

	public static implicit operator SkSafekeeperTypeAutoDTO(SkSafekeeperType entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkSafekeeperTypeAutoDTO()
		{
			Id = entity.Id,
			Name = entity.Name
		};
	}

	public static implicit operator SkSafekeeperType(SkSafekeeperTypeAutoDTO entity)
	{
        if (entity == null)
        {
			return null;
		}
		return new SkSafekeeperType()
		{
			Id = entity.Id,
			Name = entity.Name
		};
	}

}
