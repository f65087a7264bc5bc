/*
 * Exposes POST endpoints under api.svc/gate that record visitor counts, anti-theft alarms,
 * monitoring events and online status, and return gate and counter lists. Each action takes one
 * DTO, passes selected fields straight to a single AppDbContext method, and returns true or the
 * resulting list. The controller keeps no state between calls and enforces no call order.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Swashbuckle.AspNetCore.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Service.Core.Storage;
using Service.Models;
using Service.Models.AppDbContext;
using Service.Controllers.Services.GateService.Models;

namespace Service.Controllers.Services.GateService
{
	/// <summary>
	/// AllowAnonymous lets every action here run without an authenticated user; the UserService is
	/// only handed to the base constructor.
	/// </summary>
	[AllowAnonymous]
	[Route("api.svc/gate")]
	public class GateServiceController : ApiController
	{
		#region Constructor

		/// <summary>
		/// Создать новый экземпляр класса GateServiceController
		/// </summary>
		public GateServiceController(UserService userService) : base(userService) { }

		#endregion


		#region Methods

		/// <summary>
		/// Добавить запись счётчика посетителей
		/// </summary>
		[HttpPost, Route(@"GateCountersAdd")]
		[SwaggerOperation(Summary = "Добавить запись счётчика посетителей")]
		public Boolean GateCountersAdd([FromBody]ServiceGateCounterDTO c)
		{
			// The fields go through unchecked, and true is returned once the call completes; an
			// exception from the call propagates instead of yielding false.
			AppDbContext.GateGateCountersAdd(c.GateID, c.Date, c.ValueIn, c.ValueOut);
			return true;
		}

		/// <summary>
		/// Добавить запись о сработке противокражной системы
		/// </summary>
		[HttpPost, Route(@"GateEASAdd")]
		[SwaggerOperation(Summary = "Добавить запись о сработке противокражной системы")]
		public Boolean GateEASAdd([FromBody]ServiceGateEasDTO e)
		{
			// Records an alarm with its gate, time and BookCode.
			AppDbContext.GateGateEasAdd(e.GateID, e.Date, e.BookCode);
			return true;
		}

		/// <summary>
		/// Добавить запись о мониторинге противокражной системы
		/// </summary>
		[HttpPost, Route(@"GateEventAdd")]
		[SwaggerOperation(Summary = "Добавить запись о мониторинге противокражной системы")]
		public Boolean GateEventAdd([FromBody]ServiceGateMonitoringDTO m)
		{
			// Stores the gate, numeric EventID and message text.
			AppDbContext.GateGateEventAdd(m.GateID, m.EventID, m.Message);
			return true;
		}

		/// <summary>
		/// Установить статус противокражной системы онлайн
		/// </summary>
		[HttpPost, Route(@"GateOnlineSet")]
		[SwaggerOperation(Summary = "Установить статус противокражной системы онлайн")]
		public Boolean GateOnlineSet([FromBody]ServiceGateDTO g)
		{
			// Only GateID is read; a LibraryID in the same DTO is ignored.
			AppDbContext.GateGateOnlineSet(g.GateID);
			return true;
		}

		/// <summary>
		/// Получить список противокражных ворот по библиотеке
		/// </summary>
		[HttpPost, Route(@"GatesInfoGet")]
		[SwaggerOperation(Summary = "Получить список противокражных ворот по библиотеке")]
		public List<GateGatesInfoGet_Result> GatesInfo_Get([FromBody] ServiceGateDTO g)
		{
			// ToList runs the query to completion before the action returns; a null LibraryID is
			// passed on unchanged.
			return AppDbContext.GateGatesInfoGet(g.LibraryID).ToList();
		}

		/// <summary>
		/// Добавить/редактировать счётчик посетителей Monogate
		/// </summary>
		[HttpPost, Route(@"MonogateCounterModify")]
		[SwaggerOperation(Summary = "Добавить/редактировать счётчик посетителей Monogate")]
		public Boolean MonogateCounterModify(ServiceGateCounterMonogateDTO cm)
		{
			// The fields are passed in this order: OpID, ID, Name, IP, Port, GateID; TypeID,
			// Version and LibraryID are not used.
			AppDbContext.GateMonogateCounterModify(cm.OpID, cm.ID, cm.Name, cm.IP, cm.Port, cm.GateID);
			return true;
		}

		/// <summary>
		/// Установить статус счётчика посетителей Monogate онлайн
		/// </summary>
		[HttpPost, Route(@"MonogateCounterOnlineSet")]
		[SwaggerOperation(Summary = "Установить статус счётчика посетителей Monogate онлайн")]
		public Boolean MonogateCounterOnlineSet([FromBody] ServiceGateCounterMonogateDTO cm)
		{
			// Only the counter ID is read from the DTO.
			AppDbContext.GateMonogateCounterOnlineSet(cm.ID);
			return true;
		}

		/// <summary>
		/// Получить список счётчиков посетителей Monogate по библиотеке
		/// </summary>
		[HttpPost, Route(@"MonogateCountersGet")]
		[SwaggerOperation(Summary = "Получить список счётчиков посетителей Monogate по библиотеке")]
		public List<GateMonogateCountersGet_Result> MonogateCounters_Get([FromBody] ServiceGateCounterMonogateDTO cm)
		{
			// The list is selected by the DTO's GateID; the other fields are ignored.
			return AppDbContext.GateMonogateCountersGet(cm.GateID).ToList();
		}

		/// <summary>
		/// Установить статус счётчика посетителей Monogate онлайн
		/// </summary>
		[HttpPost, Route(@"ServiceOnlineSet")]
		[SwaggerOperation(Summary = "Установить статус счётчика посетителей Monogate онлайн")]
		public Boolean ServiceOnlineSet([FromBody] ServiceGateCounterMonogateDTO cm)
		{
			// Passes TypeID, LibraryID and Version; no counter ID or GateID is involved.
			AppDbContext.GateServiceOnlineSet(cm.TypeID, cm.LibraryID, cm.Version);
			return true;
		}

		#endregion

	}
}
