/*
 * Names a reader type and stores its Portscount as a nullable integer.
 */
namespace Service.Models.AppDbContext;

public partial class LasAcsReadersTypesGet_Result
{
    public int? Id { get; set; }

    public string Name { get; set; }

    public int? Portscount { get; set; }
}
