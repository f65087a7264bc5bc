/*
 * Pairs an optional library identifier with an optional StartID; both stay null when the payload
 * omits them.
 */
using System;

namespace Service.Controllers.Services.FaceDetectService.Models
{
	/// <summary>
	/// Библиотека
	/// </summary>
	public class FaceDetectLibraryDTO
	{
		#region Properties

		public int? StartID { get; set; }
		public Guid? LibraryID { get; set; }

		#endregion
	}
}
