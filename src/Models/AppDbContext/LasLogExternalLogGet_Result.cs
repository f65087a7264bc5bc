/*
 * Records one external log entry with its creation date, log type, login, comment, modifier name
 * and module; each of these IDs is paired with a name.
 */
namespace Service.Models.AppDbContext;

public partial class LasLogExternalLogGet_Result
{
    public int? ID { get; set; }

    public DateTime? DateCreated { get; set; }

    public int? LogTypeID { get; set; }

    public string LogTypeName { get; set; }

    public int? LoginID { get; set; }

    public string Comment { get; set; }

    public string ModifierName { get; set; }

    public int? ModuleID { get; set; }

    public string ModuleName { get; set; }
}
