/*
 * Access roles for server methods: SA is -1 and Any is 0, while regular roles take positive values
 * so they never clash with these.
 */
using System.ComponentModel.DataAnnotations;

namespace Service.Core.Permission
{
    /// <summary>
    /// Роли доступа к методам серверу
    /// </summary>
    [JsEnum]
    public enum Role
    {
        [Display(Name = "Суперадмин")]
        SA = -1,
        [Display(Name = "Любой авторизированный пользователь")]
        Any = 0,
        [Display(Name = "")]
        Администратор = 1,
        [Display(Name = "")]
        Пользователь = 2,
        [Display(Name = "")]
        Mobile = 3,
    }
}
