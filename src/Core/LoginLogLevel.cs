namespace Service.Core
{
    /// <summary>
    /// Уровень детализации логирования входов пользователей
    /// </summary>
    public enum LoginLogLevel
    {
        /// <summary>
        /// Не логировать
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Только успешные входы
        /// </summary>
        SuccessOnly = 1,
        
        /// <summary>
        /// Только неудачные попытки
        /// </summary>
        FailOnly = 2,
        
        /// <summary>
        /// Все попытки входа
        /// </summary>
        Full = 3
    }
}
