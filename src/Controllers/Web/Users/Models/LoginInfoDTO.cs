using System.ComponentModel.DataAnnotations;

namespace Service.Controllers.Web.Users.Models
{
    public class LoginInfoDTO
    {
        /// <summary>
        /// Логин (номер телефона или адрес электронной почты)
        /// </summary>
        public string Login { get; set; }
        /// <summary>
        /// Пароль (должен содержать не менее одной заглавной буквы, одной строчной буквы, одной цифры,
        /// а также один специальный символ из набора (!#$%&*@\^)
        /// и иметь длину от 6 до 20 символов)
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// Пароль (должен содержать не менее одной заглавной буквы, одной строчной буквы, одной цифры,
        /// а также один специальный символ из набора (!#$%&*@\^)
        /// и иметь длину от 6 до 20 символов)
        /// </summary>
        public string NewPassword { get; set; }
        /// <summary>
        /// Роль
        /// 1 - администратор
        /// 2 - сотрудник
        /// </summary>
        public int? RoleTypeID { get; set; }
        /// <summary>
        /// Имя
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// Отчество
        /// </summary>
        public string SecondName { get; set; }
        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName { get; set; }

    }
}
