namespace Service.Core;

/// <summary>
/// Страты для генерации связи в JS
/// </summary> 
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class JsStatic : Attribute
{
}

/// <summary>
/// Страты для генерации связи в БД
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public class JsFlatParameters : Attribute
{
}

/// <summary>
/// Страты для генерации связи в JS
/// Для проигнорирования метода - в случае перегрузки метода в наследуемом классе
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
public class JsIgnore : Attribute
{
}


/// <summary>
/// Добавление комментариев к методам при формировании файла методов
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
public class JsComment : Attribute
{
    public JsComment(string comment) { }
}
