/*
 * Pairs a nullable int administrator ID with a nullable Guid safekeeper ID.
 */
using System;

namespace Service.Controllers.Web.Safekeepers.Models;
public class SafekeeperAndAdministratorDTO
{
    public int? AdministratorID { get; set; }
    public Guid? SafekeeperID { get; set; }
}
