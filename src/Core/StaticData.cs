/*
 * Shared static values tagged JsStatic: the default user photo path and the attachment size pool.
 */
namespace Service.Core;

public class StaticData
{
    [JsStatic]
    public static string UserPhotoDefault = "doc/UserPhotos/user-photo-default.svg";
    [JsStatic]
    public static int[] AttachSizePool = [50, 150, 300];
}
