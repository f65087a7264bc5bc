/*
 * Used both to target one gate by GateID and to list gates by LibraryID.
 */
using System;

namespace Service.Controllers.Services.GateService.Models
{
	/// <summary>
	/// Противокражные ворота
	/// </summary>
	public class ServiceGateDTO
	{
		#region Properties

		public Guid? GateID { get; set; }

		public Guid? LibraryID { get; set; }

		#endregion
	}
}
