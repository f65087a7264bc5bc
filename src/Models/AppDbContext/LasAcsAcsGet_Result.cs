/*
 * Flattens zone, direction type, reader, reader type and antenna fields into one object. #nullable
 * disable turns off nullable annotations, so the string properties can hold null without compiler
 * warnings.
 */
#nullable disable
namespace Service.Models.AppDbContext;

public partial class LasAcsAcsGet_Result
{
    public Guid? Id { get; set; }

    public string Name { get; set; }

    public Guid? Libraryid { get; set; }

    public Guid? Zoneid { get; set; }

    public string Zonename { get; set; }

    public Guid? Directiontypeid { get; set; }

    public string Directiontypename { get; set; }

    public Guid? Readerid { get; set; }

    public Guid? Readertypeid { get; set; }

    public string Readertypename { get; set; }

    public string Ipaddress { get; set; }

    /// <summary>
    /// Isonline is typed int? rather than bool, and nothing here limits it to 0 or 1.
    /// </summary>
    public int? Isonline { get; set; }

    public int? Port { get; set; }

    public string Readername { get; set; }

    public Guid? Antennaid { get; set; }

    public string Antennaname { get; set; }

    public int? Readerportnumber { get; set; }
}
