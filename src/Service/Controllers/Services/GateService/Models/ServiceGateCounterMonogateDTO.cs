/*
 * Shared by four controller actions, each reading its own subset: OpID through GateID to modify,
 * ID to set online, GateID to list, and TypeID, Version and LibraryID for service status.
 */
using System;

namespace Service.Controllers.Services.GateService.Models
{
	/// <summary>
	/// Счётчик посетителей Monogate
	/// </summary>
	public class ServiceGateCounterMonogateDTO
	{
		#region Properties

		public int? OpID { get; set; }
		public Guid? ID { get; set; }
		public string Name { get; set; }
		public string IP { get; set; }
		public int? Port { get; set; }
		public Guid? GateID { get; set; }

		public int? TypeID { get; set; }
		public string Version { get; set; }
		public Guid? LibraryID { get; set; }

		#endregion
	}
}
