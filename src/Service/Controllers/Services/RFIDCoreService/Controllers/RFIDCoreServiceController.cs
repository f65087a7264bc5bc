using System;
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
using Service.Controllers.Services.RFIDCoreService.Models;

namespace Service.Controllers.Services.RFIDCoreService
{
	/// <summary>
	/// All routes under api.svc/core accept requests without authentication.
	/// </summary>
	[AllowAnonymous]
	[Route("api.svc/core")]
	public class RFIDCoreServiceController : ApiController
	{
		#region Constructor

		/// <summary>
		/// Создать новый экземпляр класса RFIDCoreServiceController
		/// </summary>
		public RFIDCoreServiceController(UserService userService) : base(userService) { }

		#endregion


		#region Methods

		/// <summary>
		/// Добавить событие прохода для СКУД
		/// </summary>
		[HttpPost, Route(@"ACSEventAdd")]
		[SwaggerOperation(Summary = "Добавить событие прохода для СКУД")]
		public Boolean ACSEventAdd([FromBody]RfidCoreAcsEventDTO e)
		{
			// The reply is true whenever the call returns, without reporting what it did.
			AppDbContext.CoreAcsEventAdd(e.ReaderID, e.ReaderPort, e.RfidCode, e.ClientName);
			return true;
		}

		/// <summary>
		/// Установить статус противокражных ворот онлайн
		/// </summary>
		[HttpPost, Route(@"GateIsAliveSet")]
		[SwaggerOperation(Summary = "Установить статус противокражных ворот онлайн")]
		public Boolean GateIsAliveSet([FromBody]RfidCoreGateDTO g)
		{
			AppDbContext.CoreGateIsAliveSet(g.GateID, g.IsAlive);
			return true;
		}

		/// <summary>
		/// Получить значение, выдана ли книга на руки. True - да, False - нет
		/// </summary>
		[HttpPost, Route(@"IsBookCheckoutGet")]
		[SwaggerOperation(Summary = "Получить значение, выдана ли книга на руки. True - да, False - нет")]
		public Boolean? IsBookCheckoutGet([FromBody]RfidCoreBookDTO b)
		{
			// Only the first row is read. A null result, an empty result or a null IsCheckout all
			// give false, so an unknown book code reads the same as a book not checked out, and
			// null is never returned despite the nullable type.
			return AppDbContext.CoreIsBookCheckoutGet(b.BookCode)?.FirstOrDefault()?.IsCheckout ?? false;
		}

		/// <summary>
		/// Установить статус книг офлайн на умной полке
		/// </summary>
		[HttpPost, Route(@"SetBooksOfline")]
		[SwaggerOperation(Summary = "Установить статус книг офлайн на умной полке")]
		public Boolean SetBooksOfline([FromBody]RfidCoreStationDTO s)
		{
			AppDbContext.CoreSsSetBooksOfline(s.SN);
			return true;
		}

		#endregion

	}
}
