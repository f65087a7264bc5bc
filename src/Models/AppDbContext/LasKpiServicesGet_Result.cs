/*
 * Describes a service with its type ID and name, an Isauthrequired flag and a library ID.
 * #nullable disable allows the strings to be null.
 */
#nullable disable
namespace Service.Models.AppDbContext;

public partial class LasKpiServicesGet_Result
{
    public int? Id { get; set; }

    public string Name { get; set; }

    public int? Typeid { get; set; }

    public string Typename { get; set; }

    public bool? Isauthrequired { get; set; }

    public Guid? Libraryid { get; set; }
}
