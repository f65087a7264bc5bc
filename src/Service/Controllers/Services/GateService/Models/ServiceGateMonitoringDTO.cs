/*
 * A monitoring event from a gate: nullable gate and event identifiers plus free message text.
 */
using System;

namespace Service.Controllers.Services.GateService.Models
{
	/// <summary>
	/// Мониторинг противокражной системы
	/// </summary>
	public class ServiceGateMonitoringDTO
	{
		#region Properties

		public Guid? GateID { get; set; }
		public int? EventID { get; set; }
		public string Message { get; set; }

		#endregion
	}
}
