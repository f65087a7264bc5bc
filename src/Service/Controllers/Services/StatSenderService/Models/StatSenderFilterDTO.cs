/*
 * Request body shared by the statistics endpoints, each of which reads only the fields it needs.
 */
using System;

namespace Service.Controllers.Services.StatSenderService.Models
{
  /// <summary>
  /// Фильтр
  /// </summary>
  public class StatSenderFilterDTO
  {
    public int? LastID { get; set; }

    public Guid? OwnerID { get; set; }

    public string Version { get; set; }

    public Guid? LibraryID { get; set; }
  }
}
