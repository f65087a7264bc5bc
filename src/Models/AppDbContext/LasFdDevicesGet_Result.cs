/*
 * Describes a device with its hardware ID, port, login, creation and last-online dates,
 * Lastprocessedid and library. #nullable disable allows the strings to be null without warnings.
 */
#nullable disable
namespace Service.Models.AppDbContext;

public partial class LasFdDevicesGet_Result
{
    public int? Id { get; set; }

    public string Hardwareid { get; set; }

    public string IP { get; set; }

    public int? Port { get; set; }

    public string Login { get; set; }

    public string Password { get; set; }

    public DateTime? Datecreated { get; set; }

    public DateTime? Datelastonline { get; set; }

    public int? Lastprocessedid { get; set; }

    public Guid? Libraryid { get; set; }

    public string Libraryname { get; set; }
}
