/*
 * Records one event with its date, RFID code and client name, plus reader and direction-type IDs;
 * all are nullable.
 */
namespace Service.Models.AppDbContext;

public partial class LasAcsEventsGet_Result
{
    public Guid? Id { get; set; }

    public DateTime? Eventdate { get; set; }

    public string Rfidcode { get; set; }

    public string Clientname { get; set; }

    public Guid? Readerid { get; set; }

    public Guid? Directiontypeid { get; set; }
}
