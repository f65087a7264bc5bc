namespace Service.Core;

public class AppSettings
{
    public bool IsUserActionsLoggingEnabled { get; set; }
    public bool UseLocalhostHttps { get; set; }

    public string HostUrl { get; set; } = "http://*:8002";

    public string RemoteServiceUrl { get; set; } = "https://cloud.example/apis";

    public string HttpsCertificateInstalledName { get; set; } = "";

    public string HttpsCertificatePwd { get; set; } = "";

    public string StaticPath { get; set; } = "./wwwroot";

    /// <summary>
    /// Секретный ключ для генерации маркера доступа.
    /// Для генерации рекомендуется использовать криптостойкий ГПСЧ-сервис: https://www.random.org/strings/
    /// </summary>
    public string SecurityTokenSecret { get; set; } = $"Random secret string {Guid.NewGuid()}";

    /// <summary>
    /// Срок жизни маркера доступа
    /// </summary>
    public int SecurityTokenExpirationTimeMinutes { get; set; } = 5;

    /// <summary>   
    /// Время истечения обновления маркера в минутах
    /// </summary>
    public int RefreshTokenExpirationTimeMinutes { get; set; } = 120;

    /// <summary>
    /// "запомнить меня", время истечения обновления маркера в минутах
    /// </summary>
    public int RefreshTokenExpirationTimeWhenRememberMinutes { get; set; } = 600;

    /// <summary>
    /// Одновременные входы
    /// </summary>
    public bool IsMultipleSessionAllowed { get; set; } = true;

    /// <summary>
    /// Аннулировать сессию при смене UserAgent
    /// </summary>
    public bool IsInvalidateOnChangeUserAgent { get; set; } = true;

    /// <summary>
    /// Аннулировать сессию при смене fingerprint
    /// </summary>
    public bool IsInvalidateOnChangeFingerPrint { get; set; } = true;

    /// <summary>
    /// Таймаут на невалидный логин/пароль
    /// </summary>
    public int LoginInvalidCredentialsTimeoutMinutes { get; set; } = 5;

    /// <summary>
    /// Сумма неверных входов
    /// </summary>
    public int LoginInvalidCredentialsLimit { get; set; } = 0;

    /// <summary>
    /// Расчет неверного входа если логи/пароль верны, а схема входа не удалась (например, все три системы отказали)
    /// </summary>
    public bool LoginInvalidCredentialsBlockByHashEnabled { get; set; } = false;

    /// <summary>
    /// Дает возможность дополнительно попытаться зайти, 
    /// когда "LoginInvalidCredentialsLimit" уже превышается, а есть успешные входы за последние N часов
    /// </summary>
    public int LoginInvalidCredentialsAllowExtraTryWhenLastSuccessForLastHours { get; set; } = 24;

    /// <summary>
    /// Уровень логирования при входе пользователя
    /// </summary>
    public LoginLogLevel LoginLogLevel { get; set; } = LoginLogLevel.None;

    /// <summary>
    /// Скрывать безопасные данные в логах (постоянные значения: хеш, токен и т.д)
    /// </summary>
    public bool LoginLogSensitiveDataEnabled { get; set; } = false;

    /// <summary>
    /// Логин владельца системы
    /// </summary>
    public string LoginSA { get; set; } = "sa";


    public string AttachFilesPath { get; set; } = "AttachFiles";
}
