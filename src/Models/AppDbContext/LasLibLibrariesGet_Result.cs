/*
 * Describes a library with its names, manager, phone and address, a TagServiceCount with its hash,
 * TS and a creation date. #nullable disable allows the strings to be null.
 */
#nullable disable
namespace Service.Models.AppDbContext;

public partial class LasLibLibrariesGet_Result
{
    public Guid? ID { get; set; }

    public string Name { get; set; }

    public string Fullname { get; set; }

    public string Manager { get; set; }

    public string Phone { get; set; }

    public string Address { get; set; }

    public int? TagServiceCount { get; set; }

    public string TagServiceCountHash { get; set; }

    public DateTime? TS { get; set; }

    public DateTime? DateCreated { get; set; }
}
