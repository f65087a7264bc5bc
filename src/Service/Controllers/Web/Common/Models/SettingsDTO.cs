/*
 * Gathers five groups of settings (AIS, common, email, face detection and proxy) into one object.
 * Each group uses a result type nested in the database context class.
 */
using Service.Models;
using AppDbContext = Service.Models.AppDbContext;

namespace Service.Controllers.Web.Base.Models
{
    public class SettingsDTO
    {
        public AppDbContext.PropAisGet_Result AIS { get; set; }
        public AppDbContext.PropCommonGet_Result Common { get; set; }
        public AppDbContext.PropEmailGet_Result Email { get; set; }
        public AppDbContext.PropFaceDetectGet_Result FaceDetect { get; set; }
        public AppDbContext.PropProxyGet_Result Proxy { get; set; }
    }
}
