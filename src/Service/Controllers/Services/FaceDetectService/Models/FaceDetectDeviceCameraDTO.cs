/*
 * Carries one camera's settings: its identifier, name and IP address, optional brightness,
 * contrast and sharpness levels, and the device, channel number and active flag it belongs to.
 */
namespace Service.Controllers.Services.FaceDetectService.Models
{
	/// <summary>
	/// Камера
	/// </summary>
	public class FaceDetectDeviceCameraDTO
	{
		#region Properties

		public int? ID { get; set; }
		public string Name { get; set; }
		public string IPAddress { get; set; }

		public int? Brightness { get; set; }
		public int? Contrast { get; set; }
		public int? Sharpness { get; set; }

		public int? DeviceID { get; set; }
		public int? ChannelNo { get; set; }
		public bool? IsActive { get; set; }

		#endregion
	}
}
