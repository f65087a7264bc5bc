/*
 * Identifies a running service by a library identifier and a version string; both fields are
 * optional.
 */
using System;

namespace Service.Controllers.Services.FaceDetectService.Models
{
	/// <summary>
	/// Сервис
	/// </summary>
	public class FaceDetectServiceDTO
	{
		#region Properties

		public Guid? LibraryID { get; set; }
		public string Version { get; set; }

		#endregion
	}
}
