/*
 * Identifies one book solely by its BookCode string.
 */
namespace Service.Controllers.Services.RFIDCoreService.Models
{
	/// <summary>
	/// Книга
	/// </summary>
	public class RfidCoreBookDTO
	{
		#region Properties

		public string BookCode { get; set; }

		#endregion
	}
}
