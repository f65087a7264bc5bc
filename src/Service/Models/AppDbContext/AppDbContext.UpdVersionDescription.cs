/*
 * Description text tied to an UpdVersion through VersionId, with navigation to that version.
 */
namespace Service.Models.AppDbContext;

public class UpdVersionDescription
{
    public int VersionId { get; set; }
    public string Description { get; set; }

    public virtual UpdVersion Version { get; set; }
}
