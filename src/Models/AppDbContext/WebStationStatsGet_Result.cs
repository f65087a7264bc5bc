/*
 * Holds aggregate station statistics in a single row. Totals are long?, daily averages and
 * percentages are int?, and the average session length is given in seconds.
 */
namespace Service.Models.AppDbContext;

public partial class WebStationStatsGet_Result
{
    /// <summary>
    /// The value is in seconds as int?, so check it for null before converting it, for example with
    /// TimeSpan.FromSeconds.
    /// </summary>
    public int? AvgSessionDurationSec { get; set; }

    public long? SessionCount { get; set; }

    public long? ReadersCount { get; set; }

    /// <summary>
    /// Отказано в регистрации
    /// </summary>
    public long? ReaderDeclineCount { get; set; }

    /// <summary>
    /// Зарегистрировано
    /// </summary>
    public long? ReaderAccountCount { get; set; }

    /// <summary>
    /// Выдано
    /// </summary>
    public long? BookBorrowCount { get; set; }

    public long? BookReturnCount { get; set; }

    public long? BookRenewCount { get; set; }

    public long? PrintCount { get; set; }

    public long? RateCount { get; set; }

    public long? BooksPutCount { get; set; }

    public int? AvgBookBorrowCountDay { get; set; }

    public int? AvgBookReturnCountDay { get; set; }

    public int? AvgReadersCountDay { get; set; }

    public int? AvgBooksPutDay { get; set; }

    public int? AvgRateCountDay { get; set; }

    /// <summary>
    /// The percent fields are plain int? values, and this class enforces no 0 to 100 range on them.
    /// </summary>
    public int? RenewCountByAccountPercent { get; set; }

    public int? PrintCountBySessionPercent { get; set; }

    public int? LoginSuccessPercent { get; set; }
}
