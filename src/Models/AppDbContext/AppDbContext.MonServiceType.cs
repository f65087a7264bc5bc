/*
 * Pairs a service type entity with a flat DTO, and implicit conversions copy Id and Name each way;
 * a null source converts to null.
 */
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class MonServiceType
{
// Id [int] NOT NULL
// Name [nvarchar] (255) NOT NULL
    public int Id { get; set; }

    public string Name { get; set; }

    /// <summary>
    /// Starts as an empty list, and the DTO carries no such collection, so an entity converted from
    /// a DTO always has none here.
    /// </summary>
    public virtual ICollection<MonService> MonServices { get; set; } = new List<MonService>();
}
public class MonServiceTypeAutoDTO
{
// Id [int] NOT NULL
// Name [nvarchar] (255) NOT NULL
    public int Id { get; set; }
    public string Name { get; set; }

    public static implicit operator MonServiceTypeAutoDTO(MonServiceType entity)
    {
        if (entity == null) { return null; }
        return new MonServiceTypeAutoDTO
        {
            Id = entity.Id,
            Name = entity.Name
        };
    }
    public static implicit operator MonServiceType(MonServiceTypeAutoDTO entity)
    {
        if (entity == null) { return null; }
        return new MonServiceType
        {
            Id = entity.Id,
            Name = entity.Name
        };
    }    
}
