using System;

namespace Service.Models.AppDbContext;

public partial class WebReportGatesAdvancedGet_Result
{
    /// <summary>
    /// ИД турникета
    /// </summary>
    public Guid? ID { get; set; }

    /// <summary>
    /// Наименование турникета
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Кол-во тревог за текущие сутки
    /// </summary>
    public long? AlarmsToday { get; set; }

    /// <summary>
    /// Кол-во тревог за текущую неделю
    /// </summary>
    public long? AlarmsByLastWeek { get; set; }

    /// <summary>
    /// Кол-во тревог за текущий месяц
    /// </summary>
    public long? AlarmsByCurrentMonth { get; set; }

    /// <summary>
    /// Кол-во тревог за текущий год
    /// </summary>
    public long? AlarmsByCurrentYear { get; set; }

    /// <summary>
    /// Кол-во тревог за всё время
    /// </summary>
    public long? AlarmsOverall { get; set; }

    /// <summary>
    /// Дата последней тревоги
    /// </summary>
    public DateTime? LastAlarm { get; set; }

    /// <summary>
    /// Название последней книги
    /// </summary>
    public string? LastBook { get; set; }

    /// <summary>
    /// Флаг состояния активности
    /// </summary>
    public bool? IsAlive { get; set; }
}
