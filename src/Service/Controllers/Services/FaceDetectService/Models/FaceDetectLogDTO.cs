/*
 * Describes one log entry: the device and camera it concerns, a numeric LogType and the message
 * text.
 */
namespace Service.Controllers.Services.FaceDetectService.Models
{
	public class FaceDetectLogDTO
	{
		#region Properties

		public int? DeviceID { get; set; }
		public int? CameraID { get; set; }
		public int? LogType { get; set; }
		public string Message { get; set; }

		#endregion
	}
}
