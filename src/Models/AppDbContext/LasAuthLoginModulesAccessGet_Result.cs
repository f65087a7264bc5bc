/*
 * Gives one module's name and its Isallowed flag as a three-state bool?.
 */
namespace Service.Models.AppDbContext;

public partial class LasAuthLoginModulesAccessGet_Result
{
    public int? Id { get; set; }

    public string Modulename { get; set; }

    public bool? Isallowed { get; set; }
}
