/*
 * One result row pairing a nullable ID with a Name.
 */
namespace Service.Models.AppDbContext;

public partial class WebRoleTypesGet_Result
{
    public int? ID { get; set; }

    public string? Name { get; set; }
}
