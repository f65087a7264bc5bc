using System.Collections.Generic;

namespace Service.Controllers.Desktop.Models
{
    /// <summary>
    /// DTO для проверки ИТ-обновлений
    /// </summary>
    public class ItUpdateCheckRequestDTO
    {
        /// <summary>
        /// Список версий (Version Upp, Version base, ...)
        /// </summary>
        public List<string> Versions { get; set; } = new List<string>();
        
        /// <summary>
        /// Серийный номер
        /// </summary>
        public string SerialNumber { get; set; } = string.Empty;
    }
}
