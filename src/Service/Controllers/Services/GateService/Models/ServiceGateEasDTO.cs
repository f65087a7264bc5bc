/*
 * An anti-theft alarm: which gate, when, and the BookCode; Date is non-nullable.
 */
using System;

namespace Service.Controllers.Services.GateService.Models
{
	/// <summary>
	/// Событие противокражных ворот
	/// </summary>
	public class ServiceGateEasDTO
	{
		#region Properties

		public Guid? GateID { get; set; }
		public DateTime Date { get; set; }
		public string BookCode { get; set; }

		#endregion
	}
}
