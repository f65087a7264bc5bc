/*
 * Pairs an RFID code and client name with Datein and Dateout. Minutesbetween is stored as its own
 * value and is not derived from those dates here.
 */
namespace Service.Models.AppDbContext;

public partial class LasAcsAdvancedEventsGet_Result
{
    public Guid? Id { get; set; }

    public string Rfidcode { get; set; }

    public string Clientname { get; set; }

    public DateTime? Datein { get; set; }

    public DateTime? Dateout { get; set; }

    public int? Minutesbetween { get; set; }
}
