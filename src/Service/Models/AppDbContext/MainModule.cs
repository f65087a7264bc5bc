/*
 * Holds a module's numeric Id and optional Name as a plain record with no behaviour.
 */
namespace Service.Models.AppDbContext;

public partial class MainModule
{
    public int Id { get; set; }

    public string? Name { get; set; }
}
