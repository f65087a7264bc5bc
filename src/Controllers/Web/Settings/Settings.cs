/*
 * Serves HTTP endpoints under api/Settings that read and write per-account configuration groups:
 * AIS connection, common options, email sending, FaceDetect and proxy. Each GET passes the
 * optional loginID query value, together with the caller's OwnerID from UserContext, to an
 * AppDbContext read and returns the rows as a list. Each group PUT forwards its body DTO's fields
 * positionally to the matching modify call, taking the account from the body but the owner from
 * UserContext. The bare PUT writes all five groups for UserContext.LoginID, and Eas_Put changes
 * one flag for that login.
 */
namespace Service.Controllers.Web.Settings
{
    using Service.Core.Permission;
    using Service.Core.Storage;
    using Service.Models.AppDbContext;

    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using System.Collections.Generic;
    using System.Linq;
    using Swashbuckle.AspNetCore.Annotations;
    using Service.Controllers.Web.Base.Models;

    /// <summary>
    /// Настройки
    /// </summary>
    [Permission(Service.Core.Permission.Role.Any)]
    [Route("api/Settings")]
    public class SettingsController : ApiController
    {
        /// <summary>
        /// contructor
        /// </summary>
        public SettingsController(UserService userService) : base(userService) { }

        /// <summary>
        /// Получить настройки подключения к АБИС
        /// </summary>
        /// <param name="loginID">id учетки</param>
        /// <response code="200">OK</response>
        [HttpGet]
        [Route("AIS")]
        [SwaggerOperation(Summary = "Получить настройки подключения к АБИС")]
        public List<PropAisGet_Result> AIS_Get(int? loginID)
        {
            // loginID may be null and is passed on unchanged, while OwnerID comes from UserContext
            // rather than the request. ToList enumerates the result before returning, so the
            // action returns a filled list rather than a deferred sequence.
            return AppDbContext.PropAisGet(loginID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Изменить настройки подключения к АБИС
        /// </summary>
        /// <param name="ais">Данные АБИС</param>
        [HttpPut]
        [Route("AIS")]
        [SwaggerOperation(Summary = "Изменить настройки подключения к АБИС")]
        public bool AIS_Put([FromBody] PropAiAutoDTO ais)
        {
            // Arguments are positional, so their order must match PropAisModify's parameters;
            // adding or moving a field means editing both places. The account comes from the
            // body's LoginId, while the owner is still taken from UserContext.
            AppDbContext.PropAisModify(ais.LoginId, UserContext.OwnerID, ais.ServerAddress, ais.ServerPort, ais.ServerLogin, ais.ServerPassword, ais.DaysToReturnCount, ais.BooksDb, ais.LocationCode, ais.InstitutionId, ais.IsAgeControlEnabled, ais.IsOnlyOneProlong, ais.IsCheckDebts, ais.IsAllowTakeIfDebts, ais.IsAllowReturnIfDebts, ais.IsAuthRequired, ais.IsUseFileLog, ais.IsUseSip2);
            // The returned true only signals that the call returned; an exception from
            // PropAisModify propagates instead of producing false.
            return true;
        }

        /// <summary>
        /// Получить общие настройки для пользователя
        /// </summary>
        /// <param name="loginID">id учетки</param>
        /// <response code="200">OK</response>
        [HttpGet]
        [Route("Common")]
        [SwaggerOperation(Summary = "Получить общие настройки для пользователя")]
        public List<PropCommonGet_Result> Common_Get(int? loginID)
        {
            // Same pattern as AIS_Get: the optional loginID comes from the query and OwnerID from
            // UserContext.
            return AppDbContext.PropCommonGet(loginID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Изменить общие настройки для пользователя
        /// </summary>
        /// <param name="common">Общие настройки</param>
        [HttpPut]
        [Route("Common")]
        [SwaggerOperation(Summary = "Изменить общие настройки для пользователя")]
        public bool Common_Put([FromBody] PropCommonAutoDTO common)
        {
            // ReceiptWidth is passed through uncast here, whereas Put casts its own ReceiptWidth
            // to double? before the same call.
            AppDbContext.PropCommonModify(common.LoginId, UserContext.OwnerID, common.IsUseSendChar, common.IsUseEasAlarms, common.IsIgnoreDmCardType, common.ReceiptWidth, common.IsUseEas);
            return true;
        }

        /// <summary>
        /// Получить настройки отправки email
        /// </summary>
        /// <param name="loginID">id учетки</param>
        /// <response code="200">OK</response>
        [HttpGet]
        [Route("Email")]
        [SwaggerOperation(Summary = "Получить настройки отправки email")]
        public List<PropEmailGet_Result> Email_Get(int? loginID)
        {
            // The query's loginID selects the account, and the owner is fixed by UserContext.
            return AppDbContext.PropEmailGet(loginID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Изменить  настройки отправки email
        /// </summary>
        /// <param name="email">Данные email</param>
        [HttpPut]
        [Route("Email")]
        [SwaggerOperation(Summary = "Изменить  настройки отправки email")]
        public bool Email_Put([FromBody] PropEmailAutoDTO email)
        {
            // Several arguments here are strings: SmtpServerAddress, SenderAddress, SenderLogin,
            // SenderPassword and EmailSubject. Swapping two of them would still compile, so the
            // order must be checked against PropEmailModify by hand.
            AppDbContext.PropEmailModify(email.LoginId, UserContext.OwnerID, email.IsUseEmailSender, email.SmtpServerAddress, email.SmtpServerPort, email.SenderAddress, email.IsUseSsl, email.SenderLogin, email.SenderPassword, email.EmailSubject);
            return true;
        }

        /// <summary>
        /// Получить настройки FaceDetect
        /// </summary>
        /// <param name="loginID">id учетки</param>
        /// <response code="200">OK</response>
        [HttpGet]
        [Route("FaceDetect")]
        [SwaggerOperation(Summary = "Получить настройки FaceDetect")]
        public List<PropFaceDetectGet_Result> FaceDetect_Get(int? loginID)
        {
            // Reads FaceDetect rows for the query's loginID within the caller's OwnerID.
            return AppDbContext.PropFaceDetectGet(loginID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Изменить  настройки FaceDetect
        /// </summary>
        /// <param name="fd">Данные Face Detect</param>
        [HttpPut]
        [Route("FaceDetect")]
        [SwaggerOperation(Summary = "Изменить  настройки отправки email")]
        public bool FaceDetect_Put([FromBody] PropFaceDetectAutoDTO fd)
        {
            // CameraId, addresses, port, channel and RegistratorLogin are forwarded in
            // PropFaceDetectModify's positional order.
            AppDbContext.PropFaceDetectModify(fd.LoginId, UserContext.OwnerID, fd.CameraId, fd.CameraAddress, fd.RegistratorAddress, fd.RegistratorPort, fd.CameraChannel, fd.RegistratorLogin);
            return true;
        }

        /// <summary>
        /// Получить настройки прокси-сервера
        /// </summary>
        /// <param name="loginID">id учетки</param>
        /// <response code="200">OK</response>
        [HttpGet]
        [Route("Proxy")]
        [SwaggerOperation(Summary = "Получить настройки прокси-сервера")]
        public List<PropProxyGet_Result> Proxy_Get(int? loginID)
        {
            // Proxy rows are read in the same way, scoped by loginID and UserContext.OwnerID.
            return AppDbContext.PropProxyGet(loginID, UserContext.OwnerID).ToList();
        }

        /// <summary>
        /// Изменить  настройки прокси-сервера
        /// </summary>
        /// <param name="proxy">Настройки прокси-сервера</param>
        [HttpPut]
        [Route("Proxy")]
        [SwaggerOperation(Summary = "Изменить  настройки прокси-сервера")]
        public bool Proxy_Put([FromBody] PropProxyServerAutoDTO proxy)
        {
            // IsAuthRequired here is the proxy DTO's own flag, separate from the same-named AIS
            // flag.
            AppDbContext.PropProxyModify(proxy.LoginId, UserContext.OwnerID, proxy.IsUseProxy, proxy.ProxyAddress, proxy.ProxyPort, proxy.IsAuthRequired, proxy.ProxyLogin, proxy.ProxyPassword);
            return true;
        }

        /// <summary>
        /// Изменить  настройки противокражного бита
        /// </summary>
        /// <param name="isUseEas">Использовать противокражный бит</param>
        [HttpPut]
        [Route("Eas")]
        [SwaggerOperation(Summary = "Изменить  настройки противокражного бита")]
        public bool Eas_Put(bool? isUseEas)
        {
            // Unlike the other writes, this call passes no OwnerID and no account from the
            // request. The flag is applied to UserContext.LoginID, and a null isUseEas is passed
            // on as null.
            AppDbContext.PropEasModify(isUseEas, UserContext.LoginID);
            return true;
        }



        /// <summary>
        /// Изменить  все настройки
        /// </summary>
        /// <param name="s">Настройки</param>
        [HttpPut]
        [SwaggerOperation(Summary = "Изменить  все настройки")]
        public bool Put([FromBody] SettingsDTO s)
        {
            // Each section must be present in the body: a null AIS, Common, Email, FaceDetect or
            // Proxy throws NullReferenceException on first member access. By then, any earlier
            // sections' calls have already run.
            var ais=s.AIS; 
            // The account is UserContext.LoginID, not a LoginId from the body, so this endpoint
            // writes only the caller's own login. SettingsDTO's member names differ in casing
            // (BooksDB, InstitutionID, IsUseSIP2) but fill the same positions as in AIS_Put.
            AppDbContext.PropAisModify(UserContext.LoginID, UserContext.OwnerID, ais.ServerAddress, ais.ServerPort, ais.ServerLogin, ais.ServerPassword, ais.DaysToReturnCount, ais.BooksDB, ais.LocationCode, ais.InstitutionID, ais.IsAgeControlEnabled, ais.IsOnlyOneProlong, ais.IsCheckDebts, ais.IsAllowTakeIfDebts, ais.IsAllowReturnIfDebts, ais.IsAuthRequired, ais.IsUseFileLog, ais.IsUseSIP2);
            var cm = s.Common;
            // The explicit cast produces a double? for the ReceiptWidth argument.
            AppDbContext.PropCommonModify(UserContext.LoginID, UserContext.OwnerID, cm.IsUseSendChar, cm.IsUseEASAlarms, cm.IsIgnoreDMCardType, (double?)cm.ReceiptWidth, cm.IsUseEAS);
            var e = s.Email;
            AppDbContext.PropEmailModify(UserContext.LoginID, UserContext.OwnerID, e.IsUseEmailSender, e.SMTPServerAddress, e.SMTPServerPort, e.SenderAddress,e.IsUseSSL,e.SenderLogin,e.SenderPassword,e.EmailSubject);
            var fd = s.FaceDetect;
            // FaceDetect values go to the same positions as in FaceDetect_Put, with CameraID
            // first.
            AppDbContext.PropFaceDetectModify(UserContext.LoginID, UserContext.OwnerID, fd.CameraID, fd.CameraAddress, fd.RegistratorAddress, fd.RegistratorPort, fd.CameraChannel, fd.RegistratorLogin);
            var px = s.Proxy;
            // Proxy is written last.
            AppDbContext.PropProxyModify(UserContext.LoginID, UserContext.OwnerID, px.IsUseProxy, px.ProxyAddress, px.ProxyPort, px.IsAuthRequired, px.ProxyLogin, px.ProxyPassword);

            // The five calls run in the order shown, and this method opens no transaction. A true
            // result therefore means all of them returned; if one throws, the earlier ones have
            // been issued and the later ones are skipped.
            return true;
        }

    }
}
