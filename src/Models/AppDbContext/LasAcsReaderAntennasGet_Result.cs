/*
 * Describes an antenna by its reader port number, its reader ID, and the zone ID and zone name
 * linked to it.
 */
namespace Service.Models.AppDbContext;


public partial class LasAcsReaderAntennasGet_Result
{
    public Guid? Id { get; set; }

    public int? Readerportnumber { get; set; }

    public string Antennaname { get; set; }

    public Guid? Readerid { get; set; }

    public Guid? Zoneid { get; set; }

    public string Zonename { get; set; }
}
