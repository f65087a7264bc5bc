/*
 * Plain id-and-name record for a log module, with no references to other objects.
 */
namespace Service.Models.AppDbContext;

public class LogModule
{
    public int Id { get; set; }

    public string Name { get; set; }
}
