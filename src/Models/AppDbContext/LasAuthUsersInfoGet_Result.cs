/*
 * Describes a user account with its login, name parts, expiry date, creation date, deletion flag
 * and role type.
 */
namespace Service.Models.AppDbContext;

public partial class LasAuthUsersInfoGet_Result
{
    public int? Id { get; set; }

    public string Login { get; set; }

    public string Firstname { get; set; }

    public string Secondname { get; set; }

    public string Lastname { get; set; }

    public DateTime? Expired { get; set; }

    public DateTime? Datecreated { get; set; }

    /// <summary>
    /// Isdeleted is bool?, so null is neither true nor false, and filters must choose how to treat
    /// it.
    /// </summary>
    public bool? Isdeleted { get; set; }

    public int? Roletypeid { get; set; }

    public string Roletypename { get; set; }
}
