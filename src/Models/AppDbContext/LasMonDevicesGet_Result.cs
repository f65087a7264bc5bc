/*
 * Describes a device with its creation and last-update dates, online state, type, CFG type, two
 * CFG strings and library.
 */
namespace Service.Models.AppDbContext;

public partial class LasMonDevicesGet_Result
{
    public Guid? ID { get; set; }

    public string Name { get; set; }

    public DateTime? DateCreated { get; set; }

    public DateTime? LastUpdate { get; set; }

    /// <summary>
    /// IsOnline is int? rather than bool, and nothing here limits its values.
    /// </summary>
    public int? IsOnline { get; set; }

    public int? TypeCFGID { get; set; }

    public string TypeCFGName { get; set; }

    public int? TypeID { get; set; }

    public string TypeName { get; set; }

    public string CFG { get; set; }

    public string CFG2 { get; set; }

    public Guid? LibraryID { get; set; }
}
