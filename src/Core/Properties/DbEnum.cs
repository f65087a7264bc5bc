namespace Service.Core;

/// <summary>
/// Страты для генерации связи в БД
/// Например: 
/// [DbEnum]
/// public enum CageSexType
/// {
///     Male = 1, // Samec
///     Famale, // Samka
///     Mixed, // M+F
/// }
/// </summary>
[AttributeUsage(AttributeTargets.Enum | AttributeTargets.Struct, AllowMultiple = false)]
public class DbEnum : Attribute
{
}

/// <summary>
/// Страты для генерации связи в БД
/// </summary>
[AttributeUsage(AttributeTargets.Enum | AttributeTargets.Struct, AllowMultiple = false)]
public class JsEnum : Attribute
{
}
