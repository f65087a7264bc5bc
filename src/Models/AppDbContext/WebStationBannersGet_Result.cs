using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Баннеры постов
/// </summary>
public partial class WebStationBannersGet_Result
{
    /// <summary>
    /// ИД баннера
    /// </summary>
    public int? ID { get; set; }

    /// <summary>
    /// Название баннера
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Дата создания
    /// </summary>
    public DateTime? DateCreated { get; set; }

    /// <summary>
    /// Начало периода отображения
    /// </summary>
    public DateTime? PeriodFrom { get; set; }

    /// <summary>
    /// Окончание периода отображения
    /// </summary>
    public DateTime? PeriodTo { get; set; }

    /// <summary>
    /// Настройка интервала рекламы
    /// </summary>
    public int? Interval { get; set; }

    /// <summary>
    /// Изображение баннера
    /// </summary>
    public byte[]? Image { get; set; }

    /// <summary>
    /// ИД заведшего событие
    /// </summary>
    public int? LoginID { get; set; }

    /// <summary>
    /// Флаг удаления
    /// </summary>
    public bool? IsDeleted { get; set; }

    /// <summary>
    /// ФИО заведшего событие
    /// </summary>
    public string? LoginName { get; set; }

    /// <summary>
    /// Включен, на основании периода определеня состояния
    /// </summary>
    public bool? IsEnabled { get; set; }
}
