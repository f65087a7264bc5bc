using System.ComponentModel.DataAnnotations;
using Service.Core;

namespace Service.CoreCustomization.Permission
{
    /// <summary>
    /// Виртуальные роли
    /// </summary>
    [JsEnum]
    public enum RoleVirtual
    {
        // Почему не отрицательное число?
        // Тк положительные числа для регулярной роли
        // -1 для сайта SA, 0 для любого авторизованного
        [Display(Name = "anonymous")] Anonymous = 10000 
    }
}
