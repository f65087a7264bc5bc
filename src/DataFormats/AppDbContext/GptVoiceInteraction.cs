/*
 * Records one voice request and its response text for a station and library, with a session
 * duration, a creation time, an optional template, an RFID code string and an optional reader id.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  
public class GptVoiceInteraction 
{

    public long Id { get; set; }

    public System.Guid StationId { get; set; }

    public System.Guid LibraryId { get; set; }

    public string RequestText { get; set; }

    public string ResponseText { get; set; }

    public double SessionDuration { get; set; }

    public System.DateTime DateCreated { get; set; }

    /// <summary>
    /// IsTemplateUsed and TemplateId are stored separately; this class sets neither from the other.
    /// </summary>
    public bool IsTemplateUsed { get; set; }

    public Nullable<int> TemplateId { get; set; }

    public string RfidCode { get; set; }

    public Nullable<int> ReaderId { get; set; }


    public virtual LibLibrary Library { get; set; }

    public virtual MonStation Station { get; set; }

    public virtual GptVoiceResponseTemplate Template { get; set; }

}
}
