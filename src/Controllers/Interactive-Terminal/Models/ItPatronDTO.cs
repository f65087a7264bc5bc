/*
 * Plain data holder with no logic for a patron at station SN. Every numeric id is nullable, and it
 * keeps RfidCode and Rfid, and also SN and SerialNumber, as distinct properties.
 */
namespace Service.Controllers.Interactive_Terminal.Models;

/// <summary>
/// Читатель на станции
/// </summary>
public class ItPatronDTO
{
    public string SN { get; set; }
    public int? ID { get; set; }
    public string RfidCode { get; set; }
    public string Rfid { get; set; }
    public string Name { get; set; }
    public string Email { get; set; }
    public int? FontSizeID { get; set; }
    public int? LangID { get; set; }
    public int? OpID { get; set; }
    public int? ReaderID { get; set; }
    public string AbisCode { get; set; }
    public string SerialNumber { get; set; }
}
