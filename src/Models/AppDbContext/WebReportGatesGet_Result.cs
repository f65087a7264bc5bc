using System;

namespace Service.Models.AppDbContext;

public partial class WebReportGatesGet_Result
{
    /// <summary>
    /// Кол-во тревог в день
    /// </summary>
    public int? AlarmsPerDay { get; set; }

    /// <summary>
    /// Кол-во тревог за период
    /// </summary>
    public long? AlarmsByPeriod { get; set; }

    /// <summary>
    /// Среднедневной максимум
    /// </summary>
    public int? MaxAVGAlarmsPerDay { get; set; }

    /// <summary>
    /// Среднедневной минимум
    /// </summary>
    public int? MinAVGAlarmsPerDay { get; set; }

    /// <summary>
    /// Кол-во книг за период
    /// </summary>
    public long? BooksByPeriod { get; set; }

    /// <summary>
    /// Турникет с наибольшей активностью
    /// </summary>
    public string? MostActiveSystem { get; set; }

    /// <summary>
    /// Турникет с наименьшей активностью
    /// </summary>
    public string? LeastActiveSystem { get; set; }

    /// <summary>
    /// Название последнего турникета
    /// </summary>
    public string? LastSystem { get; set; }

    /// <summary>
    /// ИД последнего турникета
    /// </summary>
    public Guid? LastSystemID { get; set; }

    /// <summary>
    /// ИД библиотеки последнего турникета
    /// </summary>
    public Guid? LastSystemLibraryID { get; set; }

    /// <summary>
    /// Дата последней тревоги
    /// </summary>
    public DateTime? LastAlarmDate { get; set; }
}
