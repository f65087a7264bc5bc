namespace Service.Controllers.Interactive_Terminal.Models;

/// <summary>
/// Станция самообслуживания (по серийному номеру SN)
/// </summary>
public class ItStationDTO
{
    /// <summary>
    /// SN is the key every action sends; the other fields are read only by a few actions.
    /// </summary>
    public string SN { get; set; }
    public Guid? LibraryID { get; set; }
    public int? TypeID { get; set; }
    public string Name { get; set; }
    public string Config { get; set; }
}
