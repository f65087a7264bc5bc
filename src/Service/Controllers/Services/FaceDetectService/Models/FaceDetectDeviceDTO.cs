/*
 * Holds connection details for one device (IP, port, login and password) plus a ProcessedID;
 * LibraryID is the only non-nullable field, so it always holds a value.
 */
using System;

namespace Service.Controllers.Services.FaceDetectService.Models
{
	/// <summary>
	/// Оборудование
	/// </summary>
	public class FaceDetectDeviceDTO
	{
		#region Properties

		public int? ID { get; set; }
		public int? DeviceID { get; set; }
		public string IP { get; set; }
		public int? Port { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
		public int? ProcessedID { get; set; }

		public Guid LibraryID { get; set; }

		#endregion
	}
}
