/*
 * Converts Id and Name between KpiServicesType and this flat form in both directions through
 * implicit operators. Null gives null, and converting back yields an empty KpiServices list rather
 * than the original services.
 */
namespace Service.Models.AppDbContext;

public class KpiServicesTypeAutoDTO
{
    public int Id { get; set; }

    public string Name { get; set; }

    public static implicit operator KpiServicesTypeAutoDTO(KpiServicesType entity)
    {
        if (entity == null)
            return null;

        return new KpiServicesTypeAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name
        };
    }

    public static implicit operator KpiServicesType(KpiServicesTypeAutoDTO entity)
    {
        if (entity == null)
            return null;

        return new KpiServicesType
        {
            Id = entity.Id,
            Name = entity.Name
        };
    }
}
