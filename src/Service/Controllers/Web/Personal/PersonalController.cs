using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using Service.Controllers.Web.Personal.Models;
using Service.Core.Permission;
using Service.Core.Storage;
using Service.Models;
using Swashbuckle.AspNetCore.Annotations;
using AppDbContext = Service.Models.AppDbContext;

namespace Service.Controllers.Web.Personal
{
    /// <summary>
    /// Статистика сотрудников
    /// </summary>
    [Permission(Core.Permission.Role.Any)]
    [Route("api/Personal")]
    public class PersonalController : ApiController
    {
        public PersonalController(UserService userService) : base(userService) { }

        /// <summary>
        /// Получить типы услуг
        /// </summary>
        [HttpGet]
        [Route("Types")]
        [SwaggerOperation(Summary = "Получить типы услуг")]
        public List<AppDbContext.WebKpiServicesTypesGet_Result> Types_Get()
        {
            return AppDbContext.WebKpiServicesTypesGet().ToList();
        }

        /// <summary>
        /// Получить список сотрудников
        /// </summary>
        /// <param name="libraryID">ID организации</param>
        /// <param name="searchString">Строка поиска</param>
        [HttpGet]
        [SwaggerOperation(Summary = "Получить список сотрудников")]
        public List<AppDbContext.WebKpiEployeesGet_Result> Employees_Get(Guid? libraryID, string searchString)
        {
            return AppDbContext.WebKpiEployeesGet(libraryID, UserContext.OwnerID, searchString).ToList();
        }

        /// <summary>
        /// Получить дашборд по сотруднику
        /// </summary>
        /// <param name="loginID">ID сотрудника</param>
        [HttpGet]
        [Route("Employee/Dashboard")]
        [SwaggerOperation(Summary = "Получить дашборд по сотруднику")]
        public List<AppDbContext.WebKpiServicesCountByEmployeeGet_Result> EmployeeDashboard_Get(int? loginID)
        {
            return AppDbContext.WebKpiServicesCountByEmployeeGet(loginID).ToList();
        }

        /// <summary>
        /// Получить отчёт по сотруднику для отрисовки графика
        /// </summary>
        /// <param name="loginID">ID сотрудника</param>
        /// <param name="dateStart">Дата начала интервала</param>
        /// <param name="dateEnd">Дата конца интервала</param>
        [HttpGet]
        [Route("Employee/Report")]
        [SwaggerOperation(Summary = "Получить отчёт по сотруднику для отрисовки графика")]
        public List<AppDbContext.WebKpiReportByEmployeeGet_Result> EmployeeReport_Get(int? loginID, DateTime? dateStart, DateTime? dateEnd)
        {
            return AppDbContext.WebKpiReportByEmployeeGet(loginID, dateStart, dateEnd).ToList();
        }

        /// <summary>
        /// Получить список услуг
        /// </summary>
        /// <param name="libraryID">ID организации</param>
        /// <param name="searchString">Строка поиска</param>
        [HttpGet]
        [Route("Services")]
        [SwaggerOperation(Summary = "Получить список услуг")]
        public List<AppDbContext.WebKpiServicesGet_Result> Services_Get(Guid? libraryID, string searchString)
        {
            return AppDbContext.WebKpiServicesGet(libraryID, searchString, UserContext.OwnerID).ToList();
        }


        /// <summary>
        /// Добавить услугу
        /// </summary>
        /// <param name="s">Данные услуги</param>
        [HttpPost]
        [Route("Service")]
        [SwaggerOperation(Summary = "Добавить услугу")]
        public int? Services_Post([FromBody] KpiServiceDTO s)
        {
            int? newID = -1;
            AppDbContext.WebKpiServiceModify(s.ID, s.Name, s.TypeID, s.IsAuthRequired, s.IsDeleted, s.LibraryID, ref newID);
            return newID;
        }

        /// <summary>
        /// Редактировать или удалить услугу
        /// </summary>
        /// <param name="s">Данные услуги</param>
        [HttpPut]
        [Route("Service")]
        [SwaggerOperation(Summary   = "Редактировать или удалить услугу", 
                          Description = "Чтобы удалить услугу, необходимо передать isDeleted: true")]
        public int? Services_Put([FromBody] KpiServiceDTO s)
        {
            int? newID = -1;
            AppDbContext.WebKpiServiceModify(s.ID, s.Name, s.TypeID, s.IsAuthRequired, s.IsDeleted, s.LibraryID, ref newID);
            return newID;
        }

        /// <summary>
        /// Получить отчёт по оказанным услугам
        /// </summary>
        /// <param name="libraryID">ID организации</param>
        /// <param name="dateStart">Дата начала интервала</param>
        /// <param name="dateEnd">Дата конца интервала</param>
        /// <param name="searchString">Строка поиска</param>
        /// <param name="sortID">Ключ сортировки</param>
        ///  1 = Количество услуг / UP
        ///  2 = Количество услуг / DOWN
        ///  3 = Время обработки / UP
        ///  4 = Время обработки / DOWN
        ///  5 = Название услуги / UP
        ///  6 = Название услуги / DOWN
        ///  7 = Тип услуги / UP
        ///  8 = Тип услуги / DOWN
        /// <param name="sortDirection">Порядок сортировки (0 = Ascending, 1 = Descending)</param>
        [HttpGet]
        [Route("Services/Report")]
        [SwaggerOperation(Summary = "Получить отчёт по оказанным услугам")]
        public List<AppDbContext.WebKpiReportServicesGet_Result> ServicesReport_Get(Guid? libraryID, DateTime? dateStart, DateTime? dateEnd, string searchString, int? sortID, int? sortDirection)
        {
            return AppDbContext.WebKpiReportServicesGet(libraryID, UserContext.OwnerID, dateStart, dateEnd, searchString, sortID, sortDirection).ToList();
        }

        /// <summary>
        /// Получить отчёт по отдельной услуге
        /// </summary>
        /// <param name="serviceID">ID услуги</param>
        /// <param name="dateStart">Дата начала интервала</param>
        /// <param name="dateEnd">Дата конца интервала</param>
        [HttpGet]
        [Route("Service/Report")]
        [SwaggerOperation(Summary = "Получить отчёт по отдельной услуге")]
        public List<AppDbContext.WebKpiReportByServiceGet_Result> ServiceReport_Get(int? serviceID, DateTime? dateStart, DateTime? dateEnd)
        {
            return AppDbContext.WebKpiReportByServiceGet(serviceID, dateStart, dateEnd).ToList();
        }

        /// <summary>
        /// Получить историю по отдельной услуге
        /// </summary>
        /// <param name="serviceID">ID услуги</param>
        /// <param name="dateStart">Дата начала интервала</param>
        /// <param name="dateEnd">Дата конца интервала</param>
        /// <param name="sortID">Ключ сортировки</param>
        /// <param name="sortDirection">Направление сортировки</param>
        ///    1 = FullName
        ///    2 = Date
        ///    3 = Time
        /// <param name="rowsOnPage">Строк на странице</param>
        /// <param name="rowsOffset">Смещение страницы</param>
        [HttpGet]
        [Route("Service/History")]
        [SwaggerOperation(Summary = "Получить историю по отдельной услуге")]
        public List<AppDbContext.WebKpiHistoryByServiceGet_Result> ServiceHistory_Get(int? serviceID, DateTime? dateStart, DateTime? dateEnd, int? sortID, int sortDirection, int? rowsOnPage, int? rowsOffset)
        {
            return AppDbContext.WebKpiHistoryByServiceGet(serviceID, dateStart, dateEnd, sortID, sortDirection, rowsOnPage, rowsOffset).ToList();
        }
    }
}
