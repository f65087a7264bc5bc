/*
 * Pairs a camera's ID, name and channel with its registrator's ID and name.
 */
namespace Service.Models.AppDbContext;

public partial class LasKpiCamerasByLibraryGet_Result
{
    public int? Cameraid { get; set; }

    public string Cameraname { get; set; }

    public int? Channelno { get; set; }

    public int? Registratorid { get; set; }

    public string Registratorname { get; set; }
}
