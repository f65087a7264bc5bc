/*
 * An access-control event: a reader identifier held as a string, an optional port, the RFID code
 * and a client name.
 */
namespace Service.Controllers.Services.RFIDCoreService.Models
{
	/// <summary>
	/// Событие СКУД
	/// </summary>
	public class RfidCoreAcsEventDTO
	{
		#region Properties

		public string ReaderID { get; set; }
		public int? ReaderPort { get; set; }
		public string RfidCode { get; set; }
		public string ClientName { get; set; }

		#endregion
	}
}
