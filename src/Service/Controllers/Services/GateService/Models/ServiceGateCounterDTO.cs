/*
 * One counter reading: a nullable gate identifier and in/out values, plus a Date that cannot be
 * null.
 */
using System;

namespace Service.Controllers.Services.GateService.Models
{
	/// <summary>
	/// Счётчик посетителей
	/// </summary>
	public class ServiceGateCounterDTO
	{
		#region Properties

		public Guid? GateID { get; set; }
		public DateTime Date { get; set; }
		public int? ValueIn { get; set; }
		public int? ValueOut { get; set; }

		#endregion
	}
}
