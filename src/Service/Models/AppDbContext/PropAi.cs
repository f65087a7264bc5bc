/*
 * Settings record keyed by LoginId, holding a server address, optional port, login and password, a
 * BooksDb name, location and institution codes, and a days-to-return count. It also holds boolean
 * switches for age control, single prolongation, debts, authentication, file logging and SIP2.
 */
namespace Service.Models.AppDbContext;

public partial class PropAi
{
    public int LoginId { get; set; }

    public string ServerAddress { get; set; } = null!;

    public int? ServerPort { get; set; }

    public string ServerLogin { get; set; } = null!;

    public string ServerPassword { get; set; } = null!;

    public int DaysToReturnCount { get; set; }

    public string BooksDb { get; set; } = null!;

    public string LocationCode { get; set; } = null!;

    public string InstitutionId { get; set; } = null!;

    public bool IsAgeControlEnabled { get; set; }

    public bool IsOnlyOneProlong { get; set; }

    public bool IsCheckDebts { get; set; }

    public bool IsAllowTakeIfDebts { get; set; }

    public bool IsAllowReturnIfDebts { get; set; }

    public bool IsAuthRequired { get; set; }

    public bool IsUseFileLog { get; set; }

    public bool IsUseSip2 { get; set; }
}
