/*
 * Converts PropFaceDetect to and from a DTO of its seven scalar fields, without the Login
 * reference. Each implicit operator returns null for null and otherwise builds a new object with
 * every field copied.
 */
namespace Service.Models.AppDbContext
{
    public class PropFaceDetectAutoDTO
    {
        public int LoginId { get; set; }
        /// <summary>
        /// CameraId, RegistratorPort and CameraChannel are nullable ints kept as they are, so null
        /// is not turned into 0 in either direction.
        /// </summary>
        public int? CameraId { get; set; }
        public string CameraAddress { get; set; }
        public string RegistratorAddress { get; set; }
        public int? RegistratorPort { get; set; }
        public int? CameraChannel { get; set; }
        public string RegistratorLogin { get; set; }
        public static implicit operator PropFaceDetectAutoDTO(PropFaceDetect entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new PropFaceDetectAutoDTO
            {
                LoginId = entity.LoginId,
                CameraId = entity.CameraId,
                CameraAddress = entity.CameraAddress,
                RegistratorAddress = entity.RegistratorAddress,
                RegistratorPort = entity.RegistratorPort,
                CameraChannel = entity.CameraChannel,
                RegistratorLogin = entity.RegistratorLogin,
            };
        }

        /// <summary>
        /// The PropFaceDetect built here has Login null from its initializer; LoginId alone links
        /// it to the login.
        /// </summary>
        public static implicit operator PropFaceDetect(PropFaceDetectAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new PropFaceDetect
            {
                LoginId = entity.LoginId,
                CameraId = entity.CameraId,
                CameraAddress = entity.CameraAddress,
                RegistratorAddress = entity.RegistratorAddress,
                RegistratorPort = entity.RegistratorPort,
                CameraChannel = entity.CameraChannel,
                RegistratorLogin = entity.RegistratorLogin,
            };
        }
    }
}
