/*
 * Gathers login account details, owner, role and several dates into one flat object. #nullable
 * disable keeps the string members free of warnings even when they hold null.
 */
#nullable disable
namespace Service.Models.AppDbContext;

public partial class LasAuthLoginInfoGet_Result
{
    public int? Id { get; set; }

    public DateTime? Datecreated { get; set; }

    public string Login { get; set; }

    public string Firstname { get; set; }

    public string Secondname { get; set; }

    public string Lastname { get; set; }

    /// <summary>
    /// Expired is nullable, and null is not the same as a past date, so any expiry check must
    /// handle the null case.
    /// </summary>
    public DateTime? Expired { get; set; }

    public Guid? Ownerid { get; set; }

    public string Ownername { get; set; }

    public string Owneraddress { get; set; }

    public string Version { get; set; }

    public string Ts1 { get; set; }

    public int? Roleid { get; set; }

    public string Rolename { get; set; }

    /// <summary>
    /// Isuseekp is bool?, so it has three states: true, false and null.
    /// </summary>
    public bool? Isuseekp { get; set; }

    public DateTime? Datebp { get; set; }

    public DateTime? Internaldate { get; set; }

    public DateTime? Paymentdate { get; set; }
}
