/*
 * Body of the LibraryModify endpoint, which passes Guid through OwnerID to StatLibraryModify to
 * add or change a library.
 */
using System;

namespace Service.Controllers.Services.StatSenderService.Models
{
  /// <summary>
  /// Библиотека
  /// </summary>
  public class StatSenderLibraryDTO
  {
    public int? StartID { get; set; }

    public Guid? Guid { get; set; }

    public string Name { get; set; }

    public string FullName { get; set; }

    public string Manager { get; set; }

    public string Phone { get; set; }

    public string Address { get; set; }

    public int? TagServiceCount { get; set; }

    public string TagServiceCountHash { get; set; }

    /// <summary>
    /// Not nullable, so a request that omits it still binds a value here.
    /// </summary>
    public Guid OwnerID { get; set; }
  }
}
