/*
 * Identifies a station solely by its SN string.
 */
namespace Service.Controllers.Services.RFIDCoreService.Models
{
	/// <summary>
	/// Станция
	/// </summary>
	public class RfidCoreStationDTO
	{
		#region Properties

		public string SN { get; set; }

		#endregion
	}
}
