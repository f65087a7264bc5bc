/*
 * Reports a gate's identifier together with an optional IsAlive flag.
 */
using System;

namespace Service.Controllers.Services.RFIDCoreService.Models
{
	/// <summary>
	/// Противокражные ворота
	/// </summary>
	public class RfidCoreGateDTO
	{
		#region Properties

		public Guid? GateID { get; set; }
		public Boolean? IsAlive { get; set; }

		#endregion
	}
}
