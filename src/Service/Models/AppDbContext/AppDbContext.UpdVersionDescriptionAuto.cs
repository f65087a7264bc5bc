namespace Service.Models.AppDbContext;

public class UpdVersionDescriptionAutoDTO // DataTransferObject or ViewModel
{
	public int VersionId { get; set; }
	public string Description { get; set; }


public static implicit operator UpdVersionDescriptionAutoDTO(UpdVersionDescription entity)
{
if (entity == null) return null;
var result = new UpdVersionDescriptionAutoDTO
{
VersionId = entity.VersionId,
Description = entity.Description,
};
return result;
}

public static implicit operator UpdVersionDescription(UpdVersionDescriptionAutoDTO entity)
{
if (entity == null) return null;
var result = new UpdVersionDescription
{
VersionId = entity.VersionId,
Description = entity.Description,
};
return result;
}
}
