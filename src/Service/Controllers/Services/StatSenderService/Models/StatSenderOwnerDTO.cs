/*
 * Body of the OwnerModify endpoint; Guid, Name and Version go to StatOwnerModify to add or change
 * an owner.
 */
using System;

namespace Service.Controllers.Services.StatSenderService.Models
{
  /// <summary>
  /// Организация - собственник библиотеки / сервиса
  /// </summary>
  public class StatSenderOwnerDTO
  {
    public int? StartID { get; set; }

    public Guid? Guid { get; set; }

    public string Name { get; set; }

    public int? Version { get; set; }
  }
}
