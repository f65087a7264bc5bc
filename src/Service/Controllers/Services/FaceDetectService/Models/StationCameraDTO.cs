/*
 * Links a station, identified by its SN string, to a camera identifier.
 */
namespace Service.Controllers.Services.FaceDetectService.Models
{
	/// <summary>
	/// Камера
	/// </summary>
	public class StationCameraDTO
	{
		#region Properties

		public string SN { get; set; }
		public int? CameraID { get; set; }
		#endregion
	}
}
